/*
 * Android picking screen built on the product list base: it shows an order number, an amount and
 * totals, takes a scanned barcode, and lists products in an adapter set up on creation. Four
 * buttons, OK, Complete, Palletise and Batch, each forward their click to a delegate that an
 * outside caller assigns and can replace at any time, since the handlers read the fields only when
 * pressed. Palletise and Batch also take their captions and enabled state from the caller, with
 * each pair aimed at the same button id. Barcode is the only value read back from the screen.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ITollPickingListView.
    /// </summary>
    [Activity(Label = "TollPickingListActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TollPickingListActivity : AProductListActivity, ITollPickingListView
    {
        /// <summary>
        /// One delegate per button; a delegate left unset stays null and is handed to
        /// PerformButtonClicked as null when its button is pressed.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _completeButtonClicked;
        private ButtonClicked _palletiseButtonClicked;
        private ButtonClicked _batchButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TollPickingList);
            // Must follow SetContentView, since the list id it receives belongs to the layout set
            // just above.
            InitAdapter(Resource.Id.TollPickingListProductList);
            FindViewById<Button>(Resource.Id.TollPickingListOk).Click += TollPickingListOk_Click;
            FindViewById<Button>(Resource.Id.TollPickingListComplete).Click += TollPickingListComplete_Click;
            FindViewById<Button>(Resource.Id.TollPickingListPalletise).Click += TollPickingListPalletise_Click;
            FindViewById<Button>(Resource.Id.TollPickingListBatch).Click += TollPickingListBatch_Click;
        }
        #endregion

        #region --- ITollPickingListView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked CompleteButtonClicked
        {
            get { return _completeButtonClicked; }
            set { _completeButtonClicked = value; }
        }

        public ButtonClicked PalletiseButtonClicked
        {
            get { return _palletiseButtonClicked; }
            set { _palletiseButtonClicked = value; }
        }

        public ButtonClicked BatchButtonClicked
        {
            get { return _batchButtonClicked; }
            set { _batchButtonClicked = value; }
        }

        /// <summary>
        /// Write-only display text; the amount arrives already formatted by the caller.
        /// </summary>
        public String AmountText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListAmount, value); }
        }

        public String Barcode
        {
            // Read fresh from the field on each access, so the caller sees the latest scan rather
            // than a stored copy.
            get { return FindViewById<EditText>(Resource.Id.TollPickingListBarcode).Text; }
            set { SetTextViewValue(Resource.Id.TollPickingListBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListBarcodeLabel, value); }
        }

        public Boolean BatchButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.TollPickingListBatch, value); }
        }

        public String BatchButtonText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListBatch, value); }
        }

        public String CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListComplete, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListOk, value); }
        }

        public String OrderNoLabelText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListOrderNoLabel, value); }
        }

        public String OrderNoValueLabelText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListOrderNoValueLabel, value); }
        }

        public Boolean PalletiseButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.TollPickingListPalletise, value); }
        }

        public String PalletiseButtonText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListPalletise, value); }
        }

        /// <summary>
        /// Write-only; the totals arrive as ready-made text, so no counting is done on this screen.
        /// </summary>
        public String TotalsText
        {
            set { SetTextViewValue(Resource.Id.TollPickingListTotals, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void TollPickingListOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void TollPickingListComplete_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClicked);
        }

        private void TollPickingListPalletise_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_palletiseButtonClicked);
        }

        /// <summary>
        /// Passes on the delegate stored at click time; the button itself is gated through
        /// BatchButtonEnabled.
        /// </summary>
        private void TollPickingListBatch_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_batchButtonClicked);
        }
        #endregion
    }
}
