/*
 * A confirmation screen with a barcode field, a message label and two buttons, No and OK. Each
 * button hands its own parameterless ButtonClicked action to PerformButtonClicked. The actions
 * receive no arguments, so the typed barcode reaches the driving code only through the Barcode
 * property. Both actions are set from outside, and the click handlers pass the fields as they are,
 * null included.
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
    /// The screen of ISortPalletisingView.
    /// </summary>
    [Activity(Label = "SortPalletisingActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortPalletisingActivity : AActivity, ISortPalletisingView
    {
        /// <summary>
        /// Actions for the No and OK buttons; both stay null until the driving code sets them.
        /// </summary>
        private ButtonClicked _noButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortPalletising);
            // Both buttons are wired here, after the layout is loaded, so FindViewById can find
            // them.
            FindViewById<Button>(Resource.Id.SortPalletisingNo).Click += SortPalletisingNo_Click;
            FindViewById<Button>(Resource.Id.SortPalletisingOk).Click += SortPalletisingOk_Click;
        }
        #endregion

        #region --- ISortPalletisingView impl. ---
        public ButtonClicked NoButtonClicked
        {
            get { return _noButtonClicked; }
            set { _noButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public String Barcode
        {
            // Read from the field on every call; this is how the driving code gets the barcode,
            // because the actions take no arguments.
            get { return FindViewById<EditText>(Resource.Id.SortPalletisingBarcode).Text; }
            set { SetTextViewValue(Resource.Id.SortPalletisingBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.SortPalletisingBarcodeLabel, value); }
        }

        public String MessageLabelText
        {
            set { SetTextViewValue(Resource.Id.SortPalletisingMessageLabel, value); }
        }

        public String NoButtonText
        {
            set { SetTextViewValue(Resource.Id.SortPalletisingNo, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortPalletisingOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortPalletisingNo_Click(object sender, EventArgs e)
        {
            // Passes the field's value at click time; no local copy or null check is made here.
            PerformButtonClicked(_noButtonClicked);
        }

        private void SortPalletisingOk_Click(object sender, EventArgs e)
        {
            // Same as the No handler, but for the OK action.
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
