/*
 * Android screen that asks about palletising, showing a message and a barcode field with OK and No
 * buttons. Each button's click is forwarded to its own delegate, which is assigned from outside
 * and read from its field when the button is pressed. Barcode is read back from its text field on
 * each access; the other properties only set texts.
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
    /// The screen of ITollPalletisingView.
    /// </summary>
    [Activity(Label = "TollPalletisingActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TollPalletisingActivity : AActivity, ITollPalletisingView
    {
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Delegate for the No button, kept apart from OK so the caller can tell the two answers
        /// apart.
        /// </summary>
        private ButtonClicked _noButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TollPalletising);
            FindViewById<Button>(Resource.Id.TollPalletisingOk).Click += TollPalletisingOk_Click;
            // Both buttons are wired once, after the layout is set; changing the delegates later
            // needs no rewiring.
            FindViewById<Button>(Resource.Id.TollPalletisingNo).Click += TollPalletisingNo_Click;
        }
        #endregion

        #region --- ITollPalletisingView impl. ---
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

        public String Barcode
        {
            // Returns the current field text each time, so reading it inside the OK delegate
            // yields what was scanned or typed before the press.
            get { return FindViewById<EditText>(Resource.Id.TollPalletisingBarcode).Text; }
            set { SetTextViewValue(Resource.Id.TollPalletisingBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.TollPalletisingBarcodeLabel, value); }
        }

        /// <summary>
        /// Write-only; the message shown is whatever text the caller supplies.
        /// </summary>
        public String MessageLabelText
        {
            set { SetTextViewValue(Resource.Id.TollPalletisingMessageLabel, value); }
        }

        public String NoButtonText
        {
            set { SetTextViewValue(Resource.Id.TollPalletisingNo, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TollPalletisingOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void TollPalletisingOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void TollPalletisingNo_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_noButtonClicked);
        }
        #endregion
    }
}
