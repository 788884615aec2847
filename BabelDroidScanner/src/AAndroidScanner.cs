/*
 * Base class for Android scanners. It holds the scan callback and one registered barcode handler,
 * plays acknowledge and refuse sounds, and builds a barcode from Bluetooth scanner key strokes.
 * Bluetooth input arrives as BluetoothScannerBarcodeStart, then one BluetoothScannerAddKeyStroke
 * per character, then BluetoothScannerBarcodeComplete, which passes the string and onScan to the
 * handler. Subclasses supply Init and OnClosed.
 */
using System;
using System.Text;

using Android.App;
using Android.Media;

using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Droid.Scanner
{
    public abstract class AAndroidScanner : Java.Lang.Object, IScanner
    {
        public bool IsEnabled { get; private set; }

        // Scan Settings
        protected OnScan onScan;

        protected BarcodeScanned barcodeScanned;
        /// <summary>
        /// Remembers the handler currently added to barcodeScanned, so it can be removed when
        /// another one is registered.
        /// </summary>
        protected BarcodeScanned actualBarcodeScanned;

        // Bluetooth Scanner
        // If key strokes are received on a Bluetooth scanner this String is used to brings them together

        private StringBuilder barcodeStringInProgress = null;

        // Bluetooth Scanner enabled for scan
        protected bool btScanEnabled = false;

        // QRScan is in progess. No further scans are allowed
        protected bool scanInProgress = false;

        // Sounds
        protected bool beep = true;

        private MediaPlayer playerAcknowledge;
        private MediaPlayer playerRefuse;

        public AAndroidScanner(Application application) : base()
        {
            playerAcknowledge = MediaPlayer.Create(application, Resource.Raw.Beep);
            playerRefuse      = MediaPlayer.Create(application, Resource.Raw.BeepRefuse);
        }

        protected void PlayAcknowledgeSound()
        {
            playerAcknowledge.Start();
        }

        protected void PlayRefuseSound()
        {
            playerRefuse.Start();
        }

        public OnScan OnScan => onScan;
        public BarcodeScanned ActualBarcodeScanned => actualBarcodeScanned;

        public bool BtScanEnabled => btScanEnabled;
        /// <summary>
        /// Write-only here; nothing in this class reads scanInProgress.
        /// </summary>
        public bool ScanInProgress { set => scanInProgress = value; }

        public void SwitchBeep()
        {
            beep = !beep;
        }

        public bool IsBeeping()
        {
            return beep;
        }

        public virtual void Enable(bool enable)
        {
            IsEnabled = enable;

            btScanEnabled = enable;
        }

        public void SetOnScan(OnScan onScan)
        {
            this.onScan = onScan;
        }

        /// <summary>
        /// Reports success without doing any work, and ScanRfId below is empty.
        /// </summary>
        public bool InitRfId()
        {
            return true;
        }

        public void ScanRfId()
        {}

        public void RegisterBarcodeScannedEvent(BarcodeScanned barcodeScannedEvent)
        {
            if (actualBarcodeScanned != null)
            {
                // Removing the previous handler first keeps exactly one handler subscribed, even
                // after repeated registrations.
                barcodeScanned -= actualBarcodeScanned;
            }

            actualBarcodeScanned = barcodeScannedEvent;

            barcodeScanned += actualBarcodeScanned;
        }

        public abstract void Init();
        public abstract void OnClosed();

        /// <summary>
        /// Always reads 1, and assigned values are discarded.
        /// </summary>
        public int BeeperVolume { get => 1; set { } }

        #region Bluetooth Scanner

        public void BluetoothScannerBarcodeStart()
        {
            if (btScanEnabled)
            {
                // When Bluetooth scanning is disabled, the builder is left as it was, so
                // keystrokes after this call only collect into a builder that already exists.
                barcodeStringInProgress = new StringBuilder();
            }
        }

        public void BluetoothScannerAddKeyStroke(string character)
        {
            if (barcodeStringInProgress != null && btScanEnabled)
            {
                barcodeStringInProgress.Append(character);
            }
        }

        public void BluetoothScannerBarcodeComplete()
        {
            // A disabled scanner, a missing Start, or no collected characters all lead to the
            // refuse sound instead.
            if (btScanEnabled && barcodeStringInProgress != null && !barcodeStringInProgress.ToString().Equals(string.Empty))
            {
                string barCode = barcodeStringInProgress.ToString();
                // Clearing the builder makes later keystrokes be ignored until the next Start.
                barcodeStringInProgress = null;

                // Without an onScan callback, the barcode is dropped with no sound and Bluetooth
                // scanning stays enabled.
                if (onScan != null)
                {
                    // Cleared before the handler runs, so no further Bluetooth scan is accepted
                    // until Enable(true) is called again.
                    btScanEnabled = false;
                    PlayAcknowledgeSound();
                    barcodeScanned(barCode, onScan);
                }
            }
            else
            {
                PlayRefuseSound();
            }
        }

        #endregion
    }
}
