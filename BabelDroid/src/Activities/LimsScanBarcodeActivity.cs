/*
 * Scans container barcodes, building on AContainerListActivity, which holds the list of containers
 * set up through InitAdapter. The presenter writes the barcode field and the quantity, order and
 * sales item labels, enables the complete button through CompleteEnabled, and empties the list
 * through ClearBarcodes. Complete and OK hand their stored delegates to PerformButtonClicked at
 * click time.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Lims;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ILimsScanBarcodeView.
    /// </summary>
    [Activity(Label = "LimsScanBarcodeActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class LimsScanBarcodeActivity : AContainerListActivity, ILimsScanBarcodeView
    {
        /// <summary>
        /// Actions for the two buttons, which are null until the presenter assigns them.
        /// </summary>
        private ButtonClicked _completeButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LimsScanBarcode);
            // Comes after SetContentView, since the list id refers to a view of the loaded layout.
            InitAdapter(Resource.Id.LimsScanBarcodeContainerList);
            FindViewById<Button>(Resource.Id.LimsScanBarcodeComplete).Click += LimsScanBarcodeComplete_Click;
            FindViewById<Button>(Resource.Id.LimsScanBarcodeOk).Click += LimsScanBarcodeOk_Click;
        }
        #endregion

        #region --- ILimsScanBarcodeView impl. ---
        public ButtonClicked CompleteButtonClicked
        {
            get { return _completeButtonClicked; }
            set { _completeButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.LimsScanBarcodeBarcode).Text; }
            set { SetTextViewValue(Resource.Id.LimsScanBarcodeBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.LimsScanBarcodeBarcodeLabel, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.LimsScanBarcodeComplete, value); }
        }

        public bool CompleteEnabled
        {
            // A disabled button receives no clicks on Android, so while this is false the complete
            // action cannot be reached from the button.
            set { SetViewItemEnabled(Resource.Id.LimsScanBarcodeComplete, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.LimsScanBarcodeOk, value); }
        }

        public void SetQtyLabelText(string qty)
        {
            // Sets the whole label text, so any formatting of the quantity is up to the caller.
            SetTextViewValue(Resource.Id.LimsScanBarcodeQtyLabel, qty);
        }

        public void SetOrderLabelText(string text)
        {
            SetTextViewValue(Resource.Id.LimsScanBarcodeOrderLabel, text);
        }

        public void SetSalesItemLabelText(string text)
        {
            SetTextViewValue(Resource.Id.LimsScanBarcodeSalesItemLabel, text);
        }

        /// <summary>
        /// Empties the list of scanned containers.
        /// </summary>
        public void ClearBarcodes()
        {
            // Only the inherited container list is cleared; the barcode field keeps its text.
            ClearContainers();
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Delegates are read at click time, so assigning them after OnCreate still takes effect.
        /// </summary>
        private void LimsScanBarcodeComplete_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClicked);
        }

        private void LimsScanBarcodeOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
