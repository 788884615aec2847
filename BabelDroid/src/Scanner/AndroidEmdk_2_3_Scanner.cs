/*
 * A single instance, created on the first GetInstance, asks the EMDK for its manager in Init. The
 * answer arrives later in OnOpened, which takes the barcode manager, picks the device marked as
 * default scanner, subscribes to its data event and sets the hardware trigger. Enable starts or
 * cancels reads on that device, and each read goes through Scanner_Data to the inherited
 * barcodeScanned handler together with the inherited onScan callback. OnClosed releases the
 * scanner first, then the barcode manager, then the EMDK manager. Errors while opening or
 * switching are kept in lastException instead of being thrown.
 */
using System;
using Android.App;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;

namespace Vallalor.Babel.Droid.Scanner
{
    /// <summary>
    /// Built-in scanner of Zebra terminals before Android 6 (EMDK 2.3): the default scanner of the
    /// EMDK barcode manager, read with the hardware trigger.
    /// </summary>
    public class AndroidEmdk_2_3_Scanner : AAndroidScanner, EMDKManager.IEMDKListener
    {
        private static AndroidEmdk_2_3_Scanner instance;

        private EMDKManager emdkManager;
        private BarcodeManager barcodeManager;
        private Symbol.XamarinEMDK.Barcode.Scanner scanner;
        /// <summary>
        /// Each failure in OnOpened or Enable overwrites this field, so only the most recent error
        /// is kept.
        /// </summary>
        private Exception lastException;

        private AndroidEmdk_2_3_Scanner(Application application) : base(application)
        {
        }

        public static AndroidEmdk_2_3_Scanner GetInstance(Application application)
        {
            if (instance == null)
            {
                instance = new AndroidEmdk_2_3_Scanner(application);
            }

            return instance;
        }

        public override void Init()
        {
            // The EMDK manager opens asynchronously; the scanner is taken in OnOpened.
            if (scanner == null)
            {
                EMDKManager.GetEMDKManager(Application.Context, this);
            }
        }

        public void OnOpened(EMDKManager emdkManagerInstance)
        {
            emdkManager = emdkManagerInstance;
            try
            {
                barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
                foreach (ScannerInfo info in barcodeManager.SupportedDevicesInfo)
                {
                    // Only the first device marked as default is taken. Without one, scanner stays
                    // null, and Enable then only updates the base state.
                    if (info.IsDefaultScanner)
                    {
                        scanner = barcodeManager.GetDevice(info);
                        scanner.Data += Scanner_Data;
                        scanner.TriggerType = Symbol.XamarinEMDK.Barcode.Scanner.TriggerTypes.Hard;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
        }

        public override void OnClosed()
        {
            if (scanner != null)
            {
                try
                {
                    // A ScannerException here is swallowed so that unsubscribing and releasing
                    // below still run.
                    scanner.CancelRead();
                    scanner.Disable();
                }
                catch (ScannerException)
                {
                }
                scanner.Data -= Scanner_Data;
                scanner.Release();
                scanner = null;
            }

            barcodeManager = null;

            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        public override void Enable(bool enable)
        {
            if (scanner != null)
            {
                try
                {
                    if (enable)
                    {
                        scanner.Enable();
                        // A read is requested only when none is pending, so enabling twice does
                        // not submit a second read.
                        if (!scanner.IsReadPending)
                        {
                            scanner.Read();
                        }
                    }
                    else
                    {
                        scanner.CancelRead();
                        scanner.Disable();
                    }
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
            }

            // The base state is updated even when no device is open or switching the device
            // failed.
            base.Enable(enable);
        }

        /// <summary>
        /// Hands the first barcode of a successful read to the registered handler.
        /// </summary>
        private void Scanner_Data(object sender, Symbol.XamarinEMDK.Barcode.Scanner.DataEventArgs e)
        {
            ScanDataCollection scanDataCollection = e.P0;
            if (scanDataCollection == null || scanDataCollection.Result != ScannerResults.Success || barcodeScanned == null || onScan == null)
            {
                return;
            }

            foreach (ScanDataCollection.ScanData data in scanDataCollection.GetScanData())
            {
                barcodeScanned(data.Data, onScan);
                return;
            }
        }
    }
}
