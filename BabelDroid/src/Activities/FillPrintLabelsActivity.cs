/*
 * Presents a message with a quantity field and OK and No buttons for IFillPrintLabelsView.
 * OnCreate inflates the layout and attaches both click handlers. These forward to delegates the
 * presenter assigns through OkButtonClicked and NoButtonClicked.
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
    /// The screen of IFillPrintLabelsView.
    /// </summary>
    [Activity(Label = "FillPrintLabelsActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillPrintLabelsActivity : AActivity, IFillPrintLabelsView
    {
        /// <summary>
        /// Presenter actions for OK and No. Each is null until assigned and is read when its button
        /// is clicked.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _noButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillPrintLabels);
            // Handlers are attached after SetContentView, because FindViewById finds the buttons
            // only in the inflated layout.
            FindViewById<Button>(Resource.Id.FillPrintLabelsOk).Click += FillPrintLabelsOk_Click;
            FindViewById<Button>(Resource.Id.FillPrintLabelsNo).Click += FillPrintLabelsNo_Click;
        }
        #endregion

        #region --- IFillPrintLabelsView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked NoButtonClicked
        {
            get { return _noButtonClicked; }
            set { _noButtonClicked = value; }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.FillPrintLabelsOk, value); }
        }

        public string NoButtonText
        {
            set { SetTextViewValue(Resource.Id.FillPrintLabelsNo, value); }
        }

        public string MessageLabelText
        {
            set { SetTextViewValue(Resource.Id.FillPrintLabelsMessageLabel, value); }
        }

        public string QtyLabelText
        {
            set { SetTextViewValue(Resource.Id.FillPrintLabelsQtyLabel, value); }
        }

        public string Quantity
        {
            // Quantity is returned as raw text, so an empty or non-numeric entry reaches the
            // caller unchanged and converting it is left to the caller.
            get { return FindViewById<EditText>(Resource.Id.FillPrintLabelsQuantity).Text; }
            set { SetTextViewValue(Resource.Id.FillPrintLabelsQuantity, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillPrintLabelsOk_Click(object sender, EventArgs e)
        {
            // Looks up the OK delegate at click time and hands it to the base class.
            PerformButtonClicked(_okButtonClicked);
        }

        private void FillPrintLabelsNo_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_noButtonClicked);
        }
        #endregion
    }
}
