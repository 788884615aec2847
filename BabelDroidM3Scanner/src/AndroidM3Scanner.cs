/*
 * Drives an Android hardware barcode scanner through broadcasts. Init registers a receiver for the
 * scan-result action and hooks its event. Each barcode it reports is handed to the inherited
 * barcodeScanned callback together with onScan, and then the scanner is switched off, so each
 * Enable(true) gives at most one read. Enable sends an on/off broadcast before calling the base
 * implementation. OnClosed undoes Init's registration and subscription.
 */
using Android.Content;
using Android.App;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Droid.Scanner;
using System;
using Vallalor.Babel.Utility.Logger;

namespace BabelDroidM3Scanner
{
    public class AndroidM3Scanner : AAndroidScanner, IScanner
    {
        
        /// <summary>
        /// Shared instance, created on the first GetInstance call and reused after that.
        /// </summary>
        private static AndroidM3Scanner instance;

        private const string SCANNER_ACTION_ENABLE = "com.android.server.scannerservice.m3onoff";
        const string SCANNER_EXTRA_ENABLE = "scanneronoff";

        const string SCANNER_ACTION_BARCODE = "com.android.server.scannerservice.broadcast";
        public const string SCANNER_EXTRA_BARCODE_DATA = "m3scannerdata";
        public const string SCANNER_EXTRA_BARCODE_CODE_TYPE = "m3scanner_code_type";
        public const string BuildBrand = "M3";
        private readonly ScanReceiver _scanReceiver = new ScanReceiver();

        private AndroidM3Scanner(Android.App.Application application) : base(application)
        {
        }

        /// <summary>
        /// Later calls return the cached instance and ignore the application they pass.
        /// </summary>
        public static AndroidM3Scanner GetInstance(Android.App.Application application)
        {
            if (instance == null)
            {
                instance = new AndroidM3Scanner(application);
            }

            return instance;
        }


        public override void Init()
        {
            RegisterReceiver();

            // Removing the handler before adding it keeps a single subscription even if Init runs
            // more than once, so a scan is not forwarded twice.
            _scanReceiver.OnBarcodeScanned -= Scanner_Data;
            _scanReceiver.OnBarcodeScanned += Scanner_Data;
        }

        private void Scanner_Data(object sender, DataEventArgs e)
        {
            LogManager.GetLogger().Debug($"Scanner_Data {e.Barcode}");
            LogManager.GetLogger().Debug(barcodeScanned != null ? "barcodeScanned OK" : "barcodeScanned null");
            LogManager.GetLogger().Debug(onScan != null ? "onScan ok" : "onScan null");

            // The barcode is forwarded only when both inherited delegates are set. Otherwise it is
            // dropped, but the scanner is still disabled below.
            if (barcodeScanned != null && onScan != null)
            {
                barcodeScanned?.Invoke(e.Barcode, onScan);
            }

            //Disable eh scanner apos a leitura do codigo de barra
            Enable(false);
            LogManager.GetLogger().Debug("[M3 Mobile ONLY] - Scanner disabled after onetime scanning.");
        }
      

        public override void OnClosed()
        {
            UnregisterReceiver();
            _scanReceiver.OnBarcodeScanned -= Scanner_Data;
        }

        private void RegisterReceiver()
        {
            LogManager.GetLogger().Debug($"AndroidM3Scanner - RegisterReceiver");

            IntentFilter inf = new IntentFilter();
            inf.AddAction(SCANNER_ACTION_BARCODE);

            // The receiver is registered on the application context, and UnregisterReceiver
            // removes it from that same context. Android throws when unregistering a receiver that
            // was never registered, for example OnClosed without Init.
            Application.Context.RegisterReceiver(_scanReceiver, inf);
        }

        private void UnregisterReceiver()
        {
            LogManager.GetLogger().Debug($"AndroidM3Scanner - UnregisterReceiver");

            Application.Context.UnregisterReceiver(_scanReceiver);
        }

        public override void Enable(bool enable)
        {
            // Enable/Disable hardware Scanner 
            Intent intent = new Intent(SCANNER_ACTION_ENABLE);
            // The on/off state goes out as an int extra: 1 for on, 0 for off.
            intent.PutExtra(SCANNER_EXTRA_ENABLE, enable? 1 : 0);
            Application.Context.SendBroadcast(intent);
            base.Enable(enable);
        }

        /// <summary>
        /// The last barcode and type are kept in fields that each matching broadcast overwrites.
        /// </summary>
        public class ScanReceiver : BroadcastReceiver
        {
            private string barcode;
            private string type;
            public event EventHandler<DataEventArgs> OnBarcodeScanned;

            public override void OnReceive(Context context, Intent intent)
            {
                if (intent.Action.Equals(SCANNER_ACTION_BARCODE))
                {
                    barcode = intent.GetStringExtra(SCANNER_EXTRA_BARCODE_DATA);
                    LogManager.GetLogger().Debug($"Scanner_Data {barcode}");
                    LogManager.GetLogger().Debug(OnBarcodeScanned != null ? "OnBarcodeScanned OK" : "OnBarcodeScanned null");

                    // A broadcast without the data extra yields null and raises no event. The type
                    // extra may be null and is passed on as is.
                    if (barcode != null)
                    {
                        type = intent.GetStringExtra(SCANNER_EXTRA_BARCODE_CODE_TYPE);
                        OnBarcodeScanned?.Invoke(this, new DataEventArgs(barcode, type));
                    }
                }
            }
        }

    }
}
