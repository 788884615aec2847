/*
 * Wraps the EMDK barcode scanner as one shared instance behind the AAndroidScanner base. Init asks
 * EMDK for its manager with this object as listener, and EMDK later calls OnOpened. OnOpened takes
 * the barcode manager and sets up the default scanner, leaving it configured but disabled. Enable
 * then starts a hardware-trigger read or stops one, and each decoded barcode arrives in
 * Scanner_Data, which passes the text to the inherited barcodeScanned callback together with
 * onScan. OnClosed tears down the scanner and releases the EMDK manager, and errors during setup
 * or enabling are stored in lastException instead of thrown.
 */
using Android.App;
using Vallalor.Babel.Utility.Logger;

using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;
using System;

namespace Vallalor.Babel.Droid.Scanner
{
    public class AndroidEmdk_3_0_Scanner : AAndroidScanner, EMDKManager.IEMDKListener
    {
        private static AndroidEmdk_3_0_Scanner instance;

        private EMDKManager emdkManager;
        private BarcodeManager barcodeManager;
        private Symbol.XamarinEMDK.Barcode.Scanner scanner;
        /// <summary>
        /// Holds the most recent exception caught in OnOpened, InitScanner or Enable, so those
        /// failures never reach the caller.
        /// </summary>
        private Exception lastException;

        private AndroidEmdk_3_0_Scanner(Application application) : base(application)
        {

        }

        public static AndroidEmdk_3_0_Scanner GetInstance(Application application)
        {
            // Only the first call creates the instance; the application passed to any later call
            // is ignored.
            if (instance == null)
            {
                instance = new AndroidEmdk_3_0_Scanner(application);
            }

            return instance;
        }

        public override void Init()
        {
            // Once a scanner exists, no new EMDK request is made; until OnOpened is called back,
            // scanner stays null and Enable does nothing to the device.
            if (scanner is null)
            {
                EMDKManager.GetEMDKManager(Application.Context, this);
            }
        }

        private void Scanner_Data(object sender, Symbol.XamarinEMDK.Barcode.Scanner.DataEventArgs e)
        {
            LogManager.GetLogger().Debug($"Scanner_Data {GetScannedBarcode(e)}");
            LogManager.GetLogger().Debug(barcodeScanned != null ? "barcodeScanned OK" : "barcodeScanned null");
            LogManager.GetLogger().Debug(onScan != null ? "onScan ok" : "onScan null");

            // The barcode is forwarded only when both the inherited callback and onScan are set;
            // otherwise the scan is only logged.
            if(barcodeScanned != null)
            {
                if (onScan != null)
                {
                    barcodeScanned?.Invoke(GetScannedBarcode(e), onScan);
                }
            }

        }

        protected string GetScannedBarcode(Symbol.XamarinEMDK.Barcode.Scanner.DataEventArgs e)
        {
            // P0 carries the scan result, and the read is cancelled before it is inspected, so no
            // read stays pending after a scan.
            ScanDataCollection scanDataCollection = e.P0;
            scanner.CancelRead();

            if (scanDataCollection != null && scanDataCollection.Result == ScannerResults.Success)
            {
                // Only the first entry's data is returned; a failed result, a null collection or
                // an empty list yields an empty string.
                foreach (ScanDataCollection.ScanData data in scanDataCollection.GetScanData())
                {
                    return data.Data;
                    }
            }

            return string.Empty;
            }

        private void InitScanner()
        {
            // A scanner that is already held, or a missing barcode manager, leaves everything
            // unchanged.
            if (scanner == null && barcodeManager != null)
            {
                var deviceList = barcodeManager.SupportedDevicesInfo;

                if ((deviceList != null) && (deviceList.Count != 0))
                {
                    foreach (ScannerInfo info in deviceList)
                    {
                        // The first device flagged as default is used; if GetDevice returns null,
                        // the loop moves on to any further default device.
                        if (info.IsDefaultScanner)
                        {
                            scanner = barcodeManager.GetDevice(info);

                            if (scanner != null)
                            {
                                scanner.Data += Scanner_Data;
                                scanner.TriggerType = Symbol.XamarinEMDK.Barcode.Scanner.TriggerTypes.Hard;
                                // The scanner is enabled only for the configuration step and is
                                // disabled again at the end, so reading starts only through
                                // Enable(true).
                                scanner.Enable();

                                try
                                {
                                    ScannerConfig config = scanner.GetConfig();
                                    config.DecoderParams.Code128.Enabled = true;
                                    config.DecoderParams.Code39.Enabled = true;
                                    config.DecoderParams.Ean13.Enabled = true;
                                    config.DecoderParams.Ean8.Enabled = true;
                                    // With PickList on, the imager decodes only the barcode under
                                    // its aiming pattern when several are in view.
                                    config.ReaderParams.ReaderSpecific.ImagerSpecific.PickList = ScannerConfig.PickList.Enabled;
                                    scanner.SetConfig(config);

                                    scanner.Disable();
                                    return;
                                }
                                catch (Exception ex)
                                {
                                    // If configuration fails, the scanner stays enabled and
                                    // subscribed, and the error is only recorded.
                                    lastException = ex;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DeInitScanner()
        {
            if (scanner != null)
            {
                //delay, otherwise an exception is thrown
                System.Threading.Thread.Sleep(800);

                // Errors from cancel and disable are swallowed, so the handler is still removed
                // and the device still released.
                try
                {
                    scanner.CancelRead();
                    scanner.Disable();
                }
                catch (ScannerException)
                {
                }

                scanner.Data -= Scanner_Data;

                try
                {
                    scanner.Release();
                }
                catch (ScannerException)
                {
                }

                // Clearing the field lets a later OnOpened set up a fresh scanner.
                scanner = null;
            }
        }

        public override void OnClosed()
        {
            DeInitScanner();

            if (barcodeManager != null)
            {
                barcodeManager = null;
            }

            //Clean up the objects created by EMDK manager
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        public void OnOpened(EMDKManager emdkManagerInstance)
        {
            //Acquire the barcode manager resources
            emdkManager = emdkManagerInstance;
            // A null instance leaves barcodeManager and scanner unset.
            if (emdkManager != null)
            {
                try
                {
                    // This GetInstance is EMDK's feature lookup, not this class's singleton
                    // accessor, and its result is cast to the barcode manager.
                    barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);

                    InitScanner();
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }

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

                        // Read is issued only when no read is pending, after a short pause;
                        // enabling a scanner that is already reading just enables it again.
                        if (!scanner.IsReadPending)
                        {
                            System.Threading.Thread.Sleep(100);
                            scanner.Read();
                        }
                    }
                    else
                    {
                        // Stopping cancels the pending read before disabling the device.
                        scanner.CancelRead();
                        scanner.Disable();
                    }
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
            }

            // The base call runs even when no scanner exists yet or an exception was caught.
            base.Enable(enable);

        }
    }
}
