/*
 * Scans container barcodes in an inventory. It builds on AProductListActivity, which holds the
 * product list set up through InitAdapter. This class adds the barcode field, a scanned-quantity
 * caption with a separate value label, and OK and assign buttons whose stored delegates are handed
 * to PerformButtonClicked when clicked.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Inventory;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IInventoryScanContainerView.
    /// </summary>
    [Activity(Label = "InventoryScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class InventoryScanContainerActivity : AProductListActivity, IInventoryScanContainerView
    {
        /// <summary>
        /// OK and assign actions, which are null until the presenter assigns them.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _assignButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.InventoryScanContainer);
            // Comes after SetContentView, since the list id refers to a view of the loaded layout.
            InitAdapter(Resource.Id.InventoryScanContainerProductList);
            FindViewById<Button>(Resource.Id.InventoryScanContainerOk).Click += InventoryScanContainerOk_Click;
            FindViewById<Button>(Resource.Id.InventoryScanContainerAssign).Click += InventoryScanContainerAssign_Click;
        }
        #endregion

        #region --- IInventoryScanContainerView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked AssignButtonClicked
        {
            get { return _assignButtonClicked; }
            set { _assignButtonClicked = value; }
        }

        public string AssignButtonText
        {
            set { SetTextViewValue(Resource.Id.InventoryScanContainerAssign, value); }
        }

        public string Barcode
        {
            // Returns the field text as it stands, whether typed or scanned.
            get { return FindViewById<EditText>(Resource.Id.InventoryScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.InventoryScanContainerBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryScanContainerBarcodeLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.InventoryScanContainerOk, value); }
        }

        public string ScannedQuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryScanContainerScannedQuantityLabel, value); }
        }

        /// <summary>
        /// Holds the figure apart from its caption, so the presenter can update the count alone.
        /// </summary>
        public string ScannedQuantityValueLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryScanContainerScannedQuantityValueLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Delegates are read at click time, so assigning them after OnCreate still takes effect.
        /// </summary>
        private void InventoryScanContainerOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void InventoryScanContainerAssign_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_assignButtonClicked);
        }
        #endregion
    }
}
