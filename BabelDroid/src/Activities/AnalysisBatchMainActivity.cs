/*
 * Shows one analysis batch: labels and values come in through write-only properties, and the three
 * buttons report back through ButtonClicked delegates that the caller assigns. OnCreate loads the
 * layout and wires each button to a private handler. Each handler reads the matching delegate
 * field at click time and hands it to PerformButtonClicked, so a delegate set or replaced after
 * OnCreate is the one used. The barcode list is a LinearLayout that InitContainerList empties and
 * AddBarcode fills with one TextView per barcode, both posted with RunOnUiThread. The filling
 * station and user visibility properties hide or show the value and its label together.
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
    /// The screen of IAnalysisBatchMainView.
    /// </summary>
    [Activity(Label = "AnalysisBatchMainActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisBatchMainActivity : AActivity, IAnalysisBatchMainView
    {
        /// <summary>
        /// Callbacks for the three buttons; they stay null until the caller assigns them through
        /// the properties below.
        /// </summary>
        private ButtonClicked _analysisSuccessfulButtonClicked;
        private ButtonClicked _analysisNotSuccessfulButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the FindViewById calls below, which return null for
            // views not yet in the activity.
            SetContentView(Resource.Layout.AnalysisBatchMain);
            FindViewById<Button>(Resource.Id.AnalysisBatchMainAnalysisSuccessful).Click += AnalysisBatchMainAnalysisSuccessful_Click;
            FindViewById<Button>(Resource.Id.AnalysisBatchMainAnalysisNotSuccessful).Click += AnalysisBatchMainAnalysisNotSuccessful_Click;
            FindViewById<Button>(Resource.Id.AnalysisBatchMainCancel).Click += AnalysisBatchMainCancel_Click;
        }
        #endregion

        #region --- IAnalysisBatchMainView impl. ---
        public ButtonClicked AnalysisSuccessfulButtonClicked
        {
            get { return _analysisSuccessfulButtonClicked; }
            set { _analysisSuccessfulButtonClicked = value; }
        }

        public ButtonClicked AnalysisNotSuccessfulButtonClicked
        {
            get { return _analysisNotSuccessfulButtonClicked; }
            set { _analysisNotSuccessfulButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string AnalysisNotSuccessfulButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainAnalysisNotSuccessful, value); }
        }

        /// <summary>
        /// Hides or shows only the not-successful button; this class has no visibility property for
        /// the successful or cancel button.
        /// </summary>
        public bool AnalysisNotSuccessfulButtonVisible
        {
            set { SetViewVisibility(Resource.Id.AnalysisBatchMainAnalysisNotSuccessful, value); }
        }

        public string AnalysisSuccessfulButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainAnalysisSuccessful, value); }
        }

        public string BarcodeColumnText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainBarcodeColumn, value); }
        }

        public string BatchNumber
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainBatchNumber, value); }
        }

        public string BatchSize
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainBatchSize, value); }
        }

        public string ChargeLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainChargeLabel, value); }
        }

        public string ChargeSizeLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainChargeSizeLabel, value); }
        }

        public string FillingStation
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainFillingStation, value); }
        }

        public string FillingStationLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainFillingStationLabel, value); }
        }

        public bool FillingStationVisible
        {
            set
            {
                // Value and label are switched with the same flag so the label does not stay
                // visible beside a hidden value.
                SetViewVisibility(Resource.Id.AnalysisBatchMainFillingStation, value);
                SetViewVisibility(Resource.Id.AnalysisBatchMainFillingStationLabel, value);
            }
        }

        public string ProductDescription
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainProductDescription, value); }
        }

        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainProductLabel, value); }
        }

        public string User
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainUser, value); }
        }

        public string UserLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisBatchMainUserLabel, value); }
        }

        public bool UserVisible
        {
            set
            {
                // Same pairing as FillingStationVisible: the user value and its label follow one
                // flag.
                SetViewVisibility(Resource.Id.AnalysisBatchMainUser, value);
                SetViewVisibility(Resource.Id.AnalysisBatchMainUserLabel, value);
            }
        }

        public void AddBarcode(string barcode)
        {
            RunOnUiThread(() =>
            {
                // A new TextView with default styling is made per call; adding the same barcode
                // twice shows it twice, since nothing checks for duplicates.
                TextView barcodeView = new TextView(this);
                barcodeView.Text = barcode;
                // The list is looked up on each call and the view is appended at the end, so
                // barcodes appear in the order AddBarcode is called.
                FindViewById<LinearLayout>(Resource.Id.AnalysisBatchMainBarcodeList).AddView(barcodeView);
            });
        }

        public void InitContainerList()
        {
            // Empties the barcode list; because it goes through RunOnUiThread like AddBarcode, a
            // clear followed by adds from the same thread reaches the UI thread before them.
            RunOnUiThread(() => FindViewById<LinearLayout>(Resource.Id.AnalysisBatchMainBarcodeList).RemoveAllViews());
        }
        #endregion

        #region --- button clicked handlers ---
        private void AnalysisBatchMainAnalysisSuccessful_Click(object sender, EventArgs e)
        {
            // Passes the field as read now, which is null if no callback has been assigned; what
            // happens then is up to PerformButtonClicked.
            PerformButtonClicked(_analysisSuccessfulButtonClicked);
        }

        private void AnalysisBatchMainAnalysisNotSuccessful_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_analysisNotSuccessfulButtonClicked);
        }

        private void AnalysisBatchMainCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
