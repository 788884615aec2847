using Android.App;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Droid.Scanner
{
    /// <summary>
    /// Picks the scanner for a device without built-in or Bluetooth scanner. This build has no
    /// camera barcode reader, so barcodes are typed on the dummy scanner.
    /// </summary>
    public static class CameraScannerSelector
    {
        public static IScanner CreateScannerInstance(Application application)
        {
            AppLogger.Debug(null, "No camera barcode reader available, barcodes are typed");
            return new AndroidDummyScanner(application);
        }
    }
}
