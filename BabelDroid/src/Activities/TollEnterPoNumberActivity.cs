/*
 * Android screen for looking up a purchase order: the user types an order number and a date, and
 * may fill in a reference document number. OK hands the typed number and date to a
 * PurchaseOrderNumberEntered delegate. Search goes through a plain ButtonClicked delegate with no
 * arguments. Both delegates are set from outside through the view interface and read at click
 * time. RefDocNumber can be read and written through its property, but it is not part of what OK
 * passes on.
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
    /// The screen of ITollEnterPoNumberView.
    /// </summary>
    [Activity(Label = "TollEnterPoNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TollEnterPoNumberActivity : AActivity, ITollEnterPoNumberView
    {
        /// <summary>
        /// This delegate receives the number and date as arguments, so the caller does not have to
        /// read them back from the view.
        /// </summary>
        private PurchaseOrderNumberEntered _okButtonClicked;
        private ButtonClicked _searchButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TollEnterPoNumber);
            FindViewById<Button>(Resource.Id.TollEnterPoNumberOk).Click += TollEnterPoNumberOk_Click;
            FindViewById<Button>(Resource.Id.TollEnterPoNumberSearch).Click += TollEnterPoNumberSearch_Click;
        }
        #endregion

        #region --- ITollEnterPoNumberView impl. ---
        public PurchaseOrderNumberEntered OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked SearchButtonClicked
        {
            get { return _searchButtonClicked; }
            set { _searchButtonClicked = value; }
        }

        public String Date
        {
            get { return FindViewById<EditText>(Resource.Id.TollEnterPoNumberDate).Text; }
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberDate, value); }
        }

        public String DateLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberDateLabel, value); }
        }

        public String Number
        {
            get { return FindViewById<EditText>(Resource.Id.TollEnterPoNumberNumber).Text; }
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberNumber, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberOk, value); }
        }

        public String PoNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberPoNumberLabel, value); }
        }

        public String RefDocLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberRefDocLabel, value); }
        }

        public String RefDocNumber
        {
            get { return FindViewById<EditText>(Resource.Id.TollEnterPoNumberRefDocNumber).Text; }
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberRefDocNumber, value); }
        }

        public String SearchButtonText
        {
            set { SetTextViewValue(Resource.Id.TollEnterPoNumberSearch, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// OK looks up the entered purchase order number with the entered date.
        /// </summary>
        private void TollEnterPoNumberOk_Click(object sender, EventArgs e)
        {
            // Copied into a local so the null check and the later call see the same delegate, even
            // if the field is reassigned in between.
            PurchaseOrderNumberEntered okButtonClicked = _okButtonClicked;
            if (okButtonClicked == null)
            {
                // With no handler set, the click is dropped and PerformButtonClicked is not called
                // at all.
                return;
            }
            // Both values are read here, at click time, and captured by the lambda; typing 4711
            // and pressing OK passes "4711" even if the field changes before the lambda runs.
            string number = Number;
            string date = Date;
            PerformButtonClicked(() => okButtonClicked(number, date));
        }

        private void TollEnterPoNumberSearch_Click(object sender, EventArgs e)
        {
            // Search takes no arguments, so the stored delegate is handed over as is.
            PerformButtonClicked(_searchButtonClicked);
        }
        #endregion
    }
}
