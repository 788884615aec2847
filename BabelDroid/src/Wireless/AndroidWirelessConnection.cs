/*
 * HasConnection asks the connectivity service for the active network of any kind. Percent asks the
 * Wi-Fi service for the RSSI of the current connection and scales it to 0..100.
 */
using Android.Content;
using Android.Net;
using Android.Net.Wifi;
using Vallalor.Babel.Droid.Activities;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Droid.Wireless
{
    /// <summary>
    /// The network connection of the terminal and the signal quality of its WLAN.
    /// </summary>
    class AndroidWirelessConnection : IWirelessConnection
    {
        /// <summary>
        /// Number of signal levels: 0..100 percent.
        /// </summary>
        private const int percentLevels = 101;

        private AActivity activity;

        public AndroidWirelessConnection(AActivity activity)
        {
            this.activity = activity;
        }

        public bool HasConnection()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)activity.ApplicationContext.GetSystemService(Context.ConnectivityService);
            NetworkInfo networkInfo = connectivityManager.ActiveNetworkInfo;
            // Without an active network, ActiveNetworkInfo is null, which counts as no connection.
            return networkInfo != null && networkInfo.IsConnected;
        }

        public int Percent
        {
            get
            {
                WifiManager wifiManager = (WifiManager)activity.ApplicationContext.GetSystemService(Context.WifiService);
                // CalculateSignalLevel maps the RSSI onto one of 101 levels, 0 to 100, which is
                // used directly as the percent; a stronger signal gives a higher level.
                return WifiManager.CalculateSignalLevel(wifiManager.ConnectionInfo.Rssi, percentLevels);
            }
        }
    }
}
