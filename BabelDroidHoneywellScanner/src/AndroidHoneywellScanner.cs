/*
 * Wraps a Honeywell barcode reader behind the shared scanner base class as a lazily created single
 * instance. Init creates the reader once, subscribes to its data event and starts opening it; each
 * scan is then passed to barcodeScanned together with onScan. Enable switches the hardware reader
 * before passing the flag to the base class. OnClosed unsubscribes, waits for the close and clears
 * the reader so Init can build a new one.
 */
using System;

using Android.App;

using Vallalor.Babel.Droid.Scanner;
using Vallalor.Babel.Interface;

namespace BabelDroidHoneywellScanner {

    public class AndroidHoneywellScanner : AAndroidScanner, IScanner {
        public const string Manufacturer = "Honeywell";
        protected const string Model = "EDA51;CK65";
        const string DEFAULT_READER_KEY = "default";

        static AndroidHoneywellScanner instance;
        Honeywell.AIDC.CrossPlatform.BarcodeReader reader;

        public AndroidHoneywellScanner(Application application) : base(application) { }

        /// <summary>
        /// Only the first call's application is used; later arguments are ignored once the instance
        /// exists.
        /// </summary>
        public static AndroidHoneywellScanner GetInstance(Application application) {
            if (instance == null) {
                instance = new AndroidHoneywellScanner(application);
            }
            return instance;
        }

        public override void Init() {
            if (reader == null) {
                reader = new Honeywell.AIDC.CrossPlatform.BarcodeReader();
                reader.BarcodeDataReady += OnBarcodeDataReady;
                OpenBarcodeReader();
            }
        }

        /// <summary>
        /// Returns at the first await, so Init finishes before the reader is open; until then
        /// Enable skips the hardware call.
        /// </summary>
        async void OpenBarcodeReader() {
            if (!reader.IsReaderOpened) {
                Honeywell.AIDC.CrossPlatform.BarcodeReader.Result e = await reader.OpenAsync();
                // An already opened reader counts as success.
                if (e.Code == Honeywell.AIDC.CrossPlatform.BarcodeReader.Result.Codes.SUCCESS ||
                    e.Code == Honeywell.AIDC.CrossPlatform.BarcodeReader.Result.Codes.READER_ALREADY_OPENED) {
                    Vallalor.Babel.Utility.Logger.LogManager.GetLogger().Debug("OpenBarcodeReader (Honeywell) => Success");
                } else {
                    Vallalor.Babel.Utility.Logger.LogManager.GetLogger().Error("OpenBarcodeReader (Honeywell) => Failed");
                }
            }
        }

        void OnBarcodeDataReady(object sender, Honeywell.AIDC.CrossPlatform.BarcodeDataArgs e) {
            Vallalor.Babel.Utility.Logger.LogManager.GetLogger().Debug(string.Format("OnBarcodeDataReady (Honeywell) {0}", e.Data));
            Vallalor.Babel.Utility.Logger.LogManager.GetLogger().Debug(barcodeScanned != null ? "barcodeScanned OK" : "barcodeScanned null");
            Vallalor.Babel.Utility.Logger.LogManager.GetLogger().Debug(onScan != null ? "onScan ok" : "onScan null");
            // The scan is dropped unless both base-class members are set.
            if (barcodeScanned != null && onScan != null) {
                barcodeScanned?.Invoke(e.Data,onScan);
            }
        }

        public override void OnClosed() {
            if (reader == null) {
                return;
            }
            reader.BarcodeDataReady -= OnBarcodeDataReady;
            // Blocking on Result means the reader is cleared only after the close has completed.
            var res = reader.CloseAsync().Result;
            reader = null;
        }

        public override async void Enable(bool enable) {
            if (reader != null && reader.IsReaderOpened) {
                Honeywell.AIDC.CrossPlatform.BarcodeReader.Result e = await reader.EnableAsync(enable);
                if (e.Code != Honeywell.AIDC.CrossPlatform.BarcodeReader.Result.Codes.SUCCESS) {
                    Vallalor.Babel.Utility.Logger.LogManager.GetLogger().Error(string.Format("Error: EnableAsync (Honeywell) failed, Code: {0} Message: {1}", e.Code, e.Message));
                }
            }
            // Runs even when no reader is open.
            base.Enable(enable);
        }

        public static bool IsSupportedModel(string model) {
            if (string.IsNullOrWhiteSpace(model)) {
                return false;
            }
            // Substring test against the semicolon list: "ck65" becomes "CK65" and matches, and so
            // does a fragment such as "EDA".
            return Model.Contains(model.ToUpper());
        }
    }
}
