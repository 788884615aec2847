using Android.App;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Droid.Scanner
{
    /// <summary>
    /// The scanner of a device without a usable scanner: it keeps the settings the core makes, but
    /// no barcode ever arrives, so input is typed.
    /// </summary>
    public class AndroidDummyScanner : IScanner
    {
        private bool enabled = false;
        private OnScan onScan;
        private BarcodeScanned barcodeScanned;

        public AndroidDummyScanner(Application application)
        {
        }

        public bool IsEnabled
        {
            get { return enabled; }
        }

        public void Enable(bool enable)
        {
            enabled = enable;
        }

        public void SetOnScan(OnScan onScan)
        {
            this.onScan = onScan;
        }

        public void RegisterBarcodeScannedEvent(BarcodeScanned barcodeScannedEvent)
        {
            barcodeScanned = barcodeScannedEvent;
        }
    }
}
