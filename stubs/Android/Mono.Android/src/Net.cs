// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Net and
// Android.Net.Wifi. The device is on Wi-Fi with a good signal (-55 dBm), unless <device>/build.prop
// sets wifi.connected=false or another wifi.rssi.
using System.Globalization;
using Android.Host;

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		private readonly string text;

		private Uri(string text)
		{
			this.text = text;
		}

		public static Uri FromFile(Java.IO.File file)
		{
			return new Uri("file://" + file.AbsolutePath);
		}

		public override string ToString()
		{
			return text;
		}
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo => Device.Prop("wifi.connected", "true") == "true" ? new NetworkInfo() : null;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected => true;
	}
}

namespace Android.Net.Wifi
{
	public class WifiManager : Java.Lang.Object
	{
		private const int MinRssi = -100;
		private const int MaxRssi = -55;

		public WifiInfo ConnectionInfo => new WifiInfo(Device.Prop("wifi.connected", "true") == "true" ? int.Parse(Device.Prop("wifi.rssi", "-55"), CultureInfo.InvariantCulture) : -127);

		// Android's level formula: 0 at -100 dBm or less, numLevels-1 at -55 dBm or more.
		public static int CalculateSignalLevel(int rssi, int numLevels)
		{
			if (rssi <= MinRssi)
			{
				return 0;
			}
			if (rssi >= MaxRssi)
			{
				return numLevels - 1;
			}
			return (int)((float)(rssi - MinRssi) * (numLevels - 1) / (MaxRssi - MinRssi));
		}
	}

	public class WifiInfo : Java.Lang.Object
	{
		internal WifiInfo(int rssi)
		{
			Rssi = rssi;
		}

		public int Rssi { get; }
	}
}
