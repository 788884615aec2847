/*
 * Shows a screen for entering a SAP document number with OK and Cancel buttons. The driving code
 * sets the label and button texts, assigns OkClicked and CancelClicked, and reads Number, which
 * comes straight from the text field. Each button click passes its delegate to
 * PerformButtonClicked.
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
    /// The screen of IPickEnterSapDocNumberView.
    /// </summary>
    [Activity(Label = "PickEnterSapDocNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class PickEnterSapDocNumberActivity : AActivity, IPickEnterSapDocNumberView
    {
        /// <summary>
        /// Held until a click and read then, so the driving code may assign them before or after
        /// OnCreate.
        /// </summary>
        private ButtonClicked _okClicked;
        private ButtonClicked _cancelClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout is set first, since the buttons wired below are looked up in it.
            SetContentView(Resource.Layout.PickEnterSapDocNumber);
            FindViewById<Button>(Resource.Id.PickEnterSapDocNumberOk).Click += PickEnterSapDocNumberOk_Click;
            FindViewById<Button>(Resource.Id.PickEnterSapDocNumberCancel).Click += PickEnterSapDocNumberCancel_Click;
        }
        #endregion

        #region --- IPickEnterSapDocNumberView impl. ---
        public ButtonClicked OkClicked
        {
            get { return _okClicked; }
            set { _okClicked = value; }
        }

        public ButtonClicked CancelClicked
        {
            get { return _cancelClicked; }
            set { _cancelClicked = value; }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.PickEnterSapDocNumberCancel, value); }
        }

        public String Number
        {
            // Returns the text as it is at the time of the call, with no trimming or checking
            // here.
            get { return FindViewById<EditText>(Resource.Id.PickEnterSapDocNumberNumber).Text; }
            set { SetTextViewValue(Resource.Id.PickEnterSapDocNumberNumber, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.PickEnterSapDocNumberOk, value); }
        }

        public String TourDeliveryLabelText
        {
            set { SetTextViewValue(Resource.Id.PickEnterSapDocNumberTourDeliveryLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Looks up the delegate at click time and hands it to PerformButtonClicked.
        /// </summary>
        private void PickEnterSapDocNumberOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okClicked);
        }

        private void PickEnterSapDocNumberCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelClicked);
        }
        #endregion
    }
}
