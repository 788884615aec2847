/*
 * Backs one screen for a presenter that reaches it only through the view interface. The presenter
 * stores a callback per button in the four ButtonClicked properties. Each button's Click handler,
 * attached in OnCreate, passes the matching stored callback to PerformButtonClicked. Labels and
 * button captions come in through write-only setters that address views by resource id, and only
 * the barcode field can be read back. The scanned-barcode list is rebuilt by calling ClearBarcodes
 * and then AddBarcode once per entry, with both posted through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IAnalysisIndividualMainView.
    /// </summary>
    [Activity(Label = "AnalysisIndividualMainActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisIndividualMainActivity : AActivity, IAnalysisIndividualMainView
    {
        /// <summary>
        /// Callbacks supplied by the presenter. Each stays null until it is assigned, and a click
        /// before that hands null to PerformButtonClicked.
        /// </summary>
        private ButtonClicked _analysisNotSuccessfulButtonClicked;
        private ButtonClicked _analysisSuccessfulButtonClicked;
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        /// <summary>
        /// The layout must be inflated by SetContentView before FindViewById can find the four
        /// buttons. Each Click subscription is made once here. Because the activity declares the
        /// configuration changes it handles, rotation does not recreate it, so these subscriptions
        /// and the stored callbacks persist.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisIndividualMain);
            FindViewById<Button>(Resource.Id.AnalysisIndividualMainAnalysisNotSuccessful).Click += AnalysisIndividualMainAnalysisNotSuccessful_Click;
            FindViewById<Button>(Resource.Id.AnalysisIndividualMainAnalysisSuccessful).Click += AnalysisIndividualMainAnalysisSuccessful_Click;
            FindViewById<Button>(Resource.Id.AnalysisIndividualMainOk).Click += AnalysisIndividualMainOk_Click;
            FindViewById<Button>(Resource.Id.AnalysisIndividualMainCancel).Click += AnalysisIndividualMainCancel_Click;
        }
        #endregion

        #region --- IAnalysisIndividualMainView impl. ---
        public ButtonClicked AnalysisNotSuccessfulButtonClicked
        {
            get { return _analysisNotSuccessfulButtonClicked; }
            set { _analysisNotSuccessfulButtonClicked = value; }
        }

        public ButtonClicked AnalysisSuccessfulButtonClicked
        {
            get { return _analysisSuccessfulButtonClicked; }
            set { _analysisSuccessfulButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string AlreadyScannedText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainAlreadyScanned, value); }
        }

        public string AnalysisNotSuccessfulButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainAnalysisNotSuccessful, value); }
        }

        /// <summary>
        /// This is the only button whose visibility the presenter can change. The other three keep
        /// the visibility the layout gives them.
        /// </summary>
        public bool AnalysisNotSuccessfulButtonVisible
        {
            set { SetViewVisibility(Resource.Id.AnalysisIndividualMainAnalysisNotSuccessful, value); }
        }

        public string AnalysisSuccessfulButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainAnalysisSuccessful, value); }
        }

        public string Barcode
        {
            // Reads the edit field again on every get, so the result is whatever was typed or
            // scanned at that moment, not the last value set.
            get { return FindViewById<EditText>(Resource.Id.AnalysisIndividualMainBarcode).Text; }
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainBarcodeLabel, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainCancel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainOk, value); }
        }

        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisIndividualMainProductLabel, value); }
        }

        /// <summary>
        /// Creates a new TextView on each call and appends it at the end of the list. Entries
        /// therefore appear in call order, and adding the same barcode twice shows it twice. The
        /// view is built inside the UI-thread action because Android views are created and attached
        /// on the UI thread.
        /// </summary>
        public void AddBarcode(string barcode)
        {
            RunOnUiThread(() =>
            {
                TextView barcodeView = new TextView(this);
                barcodeView.Text = barcode;
                FindViewById<LinearLayout>(Resource.Id.AnalysisIndividualMainBarcodeList).AddView(barcodeView);
            });
        }

        /// <summary>
        /// Removes every child of the barcode list, including all entries added by AddBarcode. On
        /// an already empty list it changes nothing.
        /// </summary>
        public void ClearBarcodes()
        {
            RunOnUiThread(() => FindViewById<LinearLayout>(Resource.Id.AnalysisIndividualMainBarcodeList).RemoveAllViews());
        }

        /// <summary>
        /// Writes the quantity label through SetTextViewValue, the same way the text properties
        /// above do.
        /// </summary>
        public void SetQtyLabelText(string qty)
        {
            SetTextViewValue(Resource.Id.AnalysisIndividualMainQtyLabel, qty);
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each handler ignores sender and arguments and forwards only its own stored callback.
        /// Replacing a callback at runtime therefore changes what the next click does.
        /// </summary>
        private void AnalysisIndividualMainAnalysisNotSuccessful_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_analysisNotSuccessfulButtonClicked);
        }

        private void AnalysisIndividualMainAnalysisSuccessful_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_analysisSuccessfulButtonClicked);
        }

        private void AnalysisIndividualMainOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void AnalysisIndividualMainCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
