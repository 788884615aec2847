/*
 * Android screen with a single batch number field and an OK button. The controller sets the label
 * and button texts, reads or pre-fills BatchNumber, and assigns OkButtonClicked. The OK button is
 * wired once in OnCreate. Its handler passes whatever delegate the field holds at click time to
 * PerformButtonClicked, so assigning it after creation still takes effect.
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
    /// The screen of IFillEnterBatchNumberView.
    /// </summary>
    [Activity(Label = "FillEnterBatchNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillEnterBatchNumberActivity : AActivity, IFillEnterBatchNumberView
    {
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the OK button can be looked up and wired.
            SetContentView(Resource.Layout.FillEnterBatchNumber);
            FindViewById<Button>(Resource.Id.FillEnterBatchNumberOk).Click += FillEnterBatchNumberOk_Click;
        }
        #endregion

        #region --- IFillEnterBatchNumberView impl. ---
        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.FillEnterBatchNumberBarcodeLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.FillEnterBatchNumberOk, value); }
        }

        public string BatchNumber
        {
            // Read from the field each time the property is read; no copy is kept in the activity.
            get { return FindViewById<EditText>(Resource.Id.FillEnterBatchNumberBatchNumber).Text; }
            set { SetTextViewValue(Resource.Id.FillEnterBatchNumberBatchNumber, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillEnterBatchNumberOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
