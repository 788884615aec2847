/*
 * Shows a message, a barcode field and OK and No buttons for IFillPalletisingView, routing both
 * buttons to delegates the presenter assigns. OnCreate sets the layout and attaches both click
 * handlers. The presenter supplies texts through setters and reads the typed barcode through
 * Barcode.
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
    /// The screen of IFillPalletisingView.
    /// </summary>
    [Activity(Label = "FillPalletisingActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillPalletisingActivity : AActivity, IFillPalletisingView
    {
        /// <summary>
        /// Presenter actions for the two buttons. Both are null until assigned and are read when
        /// the matching button is clicked.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _noButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillPalletising);
            // Both handlers are attached once, after SetContentView, because FindViewById needs
            // the inflated layout.
            FindViewById<Button>(Resource.Id.FillPalletisingOk).Click += FillPalletisingOk_Click;
            FindViewById<Button>(Resource.Id.FillPalletisingNo).Click += FillPalletisingNo_Click;
        }
        #endregion

        #region --- IFillPalletisingView impl. ---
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
            set { SetTextViewValue(Resource.Id.FillPalletisingOk, value); }
        }

        public string NoButtonText
        {
            set { SetTextViewValue(Resource.Id.FillPalletisingNo, value); }
        }

        public string MessageLabelText
        {
            set { SetTextViewValue(Resource.Id.FillPalletisingMessageLabel, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.FillPalletisingBarcodeLabel, value); }
        }

        public string Barcode
        {
            // Returns the EditText's live text, so edits the user made after the presenter set a
            // value are included.
            get { return FindViewById<EditText>(Resource.Id.FillPalletisingBarcode).Text; }
            set { SetTextViewValue(Resource.Id.FillPalletisingBarcode, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillPalletisingOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void FillPalletisingNo_Click(object sender, EventArgs e)
        {
            // Hands the base class the No delegate as it stands at click time.
            PerformButtonClicked(_noButtonClicked);
        }
        #endregion
    }
}
