/*
 * Lets the user enter a product number and then confirm or cancel. OnCreate wires the OK and
 * Cancel buttons to their ButtonClicked delegates and attaches a text handler to the product
 * number field. Each text change passes the current number to the ProductNumberChanged delegate,
 * and its answer is written into the description label through PerformButtonClicked. ProductNumber
 * reads the field's text directly and writes it through SetTextViewValue.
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
    /// The screen of IAnalysisDowngradeView.
    /// </summary>
    [Activity(Label = "AnalysisDowngradeActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisDowngradeActivity : AActivity, IAnalysisDowngradeView
    {
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;
        /// <summary>
        /// Set by the caller; maps a typed product number to the text for the description label.
        /// </summary>
        private ProductNumberChanged _productNumberChanged;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisDowngrade);
            FindViewById<Button>(Resource.Id.AnalysisDowngradeOk).Click += AnalysisDowngradeOk_Click;
            FindViewById<Button>(Resource.Id.AnalysisDowngradeCancel).Click += AnalysisDowngradeCancel_Click;
            // The TextChanged handler runs on every edit, including each typed character.
            FindViewById<EditText>(Resource.Id.AnalysisDowngradeProductNumber).TextChanged += AnalysisDowngradeProductNumber_TextChanged;
        }
        #endregion

        #region --- IAnalysisDowngradeView impl. ---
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

        public ProductNumberChanged ProductNumberChanged
        {
            get { return _productNumberChanged; }
            set { _productNumberChanged = value; }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisDowngradeCancel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisDowngradeOk, value); }
        }

        public string ProductDescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisDowngradeProductDescriptionLabel, value); }
        }

        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisDowngradeProductLabel, value); }
        }

        public string ProductNumber
        {
            // Reads the EditText on each access, so it returns what the user has typed, not the
            // last value set.
            get { return FindViewById<EditText>(Resource.Id.AnalysisDowngradeProductNumber).Text; }
            set { SetTextViewValue(Resource.Id.AnalysisDowngradeProductNumber, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void AnalysisDowngradeOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void AnalysisDowngradeCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        /// <summary>
        /// Every change of the product number asks the action for the product's description,
        /// which is shown in the description label.
        /// </summary>
        private void AnalysisDowngradeProductNumber_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Copied to a local so the null check and the later call use the same delegate even if
            // the property is reassigned in between.
            ProductNumberChanged productNumberChanged = _productNumberChanged;
            if (productNumberChanged == null)
            {
                return;
            }
            // Read before the lambda is built, so the lambda works with the text of this change.
            string productNumber = FindViewById<EditText>(Resource.Id.AnalysisDowngradeProductNumber).Text;
            // Wrapping both the lookup and the label update in one action lets
            // PerformButtonClicked run them the same way it runs a button callback.
            PerformButtonClicked(() => ProductDescriptionLabelText = productNumberChanged(productNumber));
        }
        #endregion
    }
}
