/*
 * Android screen where the user picks a print language, enters a signer name and free text, ticks
 * whether the customer was absent and whether to print a signature, and then chooses print,
 * e-signature or calling card. The controller drives it through the interface properties. Label
 * and button texts are write-only. The language list is rebuilt with ClearLanguages followed by
 * AddLanguage. Entered values are read back through the getters. Each of the three buttons is
 * wired once in OnCreate to a private click handler, which passes the delegate stored in its field
 * at that moment to PerformButtonClicked.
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
    /// The screen of IDeliverySelectPrintLanguageView.
    /// </summary>
    [Activity(Label = "DeliverySelectPrintLanguageActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliverySelectPrintLanguageActivity : AActivity, IDeliverySelectPrintLanguageView
    {
        /// <summary>
        /// Delegates the controller assigns through the matching properties. Each is read only when
        /// its button is clicked, so one assigned after OnCreate still takes effect, and one never
        /// assigned is handed on as null.
        /// </summary>
        private ButtonClicked _printButtonClicked;
        private ButtonClicked _eSignButtonClicked;
        private ButtonClicked _callingCardButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout has to be set before FindViewById can find the buttons wired below.
            SetContentView(Resource.Layout.DeliverySelectPrintLanguage);
            FindViewById<Button>(Resource.Id.DeliverySelectPrintLanguagePrint).Click += DeliverySelectPrintLanguagePrint_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectPrintLanguageESign).Click += DeliverySelectPrintLanguageESign_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectPrintLanguageCallingCard).Click += DeliverySelectPrintLanguageCallingCard_Click;
            // The language spinner starts empty, and AddLanguage fills it afterwards; the same
            // clear is used by ClearLanguages.
            ClearSpinnerStringSelection(Resource.Id.DeliverySelectPrintLanguageLanguage);
        }
        #endregion

        #region --- IDeliverySelectPrintLanguageView impl. ---
        public string SelctLanguageLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageSelctLanguageLabel, value); }
        }

        public string CustomerAbsentCheckBoxText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageCustomerAbsent, value); }
        }

        public string EnterNameLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageEnterNameLabel, value); }
        }

        public string PrintButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguagePrint, value); }
        }

        public string ESignButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageESign, value); }
        }

        public string CallingCardButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageCallingCard, value); }
        }

        public string Language
        {
            // The spinner holds the plain strings passed to AddLanguage, and this property reads
            // and sets the selection by such a string.
            get { return GetSpinnerStringSelection(Resource.Id.DeliverySelectPrintLanguageLanguage); }
            set { SetSpinnerStringSelection(Resource.Id.DeliverySelectPrintLanguageLanguage, value); }
        }

        public string SignerName
        {
            // Read straight from the widget on every get, so the value is whatever is typed at the
            // moment of the call.
            get { return FindViewById<EditText>(Resource.Id.DeliverySelectPrintLanguageSignerName).Text; }
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageSignerName, value); }
        }

        public bool CustomerAbsentCheckBoxChecked
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliverySelectPrintLanguageCustomerAbsent).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliverySelectPrintLanguageCustomerAbsent, value); }
        }

        public string FreeText
        {
            get { return FindViewById<EditText>(Resource.Id.DeliverySelectPrintLanguageFree).Text; }
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageFree, value); }
        }

        public bool PrintSignature
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliverySelectPrintLanguagePrintSignature).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliverySelectPrintLanguagePrintSignature, value); }
        }

        public string FreeTextLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectPrintLanguageFreeTextLabel, value); }
        }

        /// <summary>
        /// Only the e-signature and calling card buttons can be enabled or disabled from here; the
        /// print button has no such property.
        /// </summary>
        public bool ESignButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.DeliverySelectPrintLanguageESign, value); }
        }

        public bool CallingCardButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.DeliverySelectPrintLanguageCallingCard, value); }
        }

        public ButtonClicked PrintButtonClicked
        {
            get { return _printButtonClicked; }
            set { _printButtonClicked = value; }
        }

        public ButtonClicked ESignButtonClicked
        {
            get { return _eSignButtonClicked; }
            set { _eSignButtonClicked = value; }
        }

        public ButtonClicked CallingCardButtonClicked
        {
            get { return _callingCardButtonClicked; }
            set { _callingCardButtonClicked = value; }
        }

        public void AddLanguage(string lang)
        {
            AddSpinnerStringSelectionItem(Resource.Id.DeliverySelectPrintLanguageLanguage, lang);
        }

        public void ClearLanguages()
        {
            ClearSpinnerStringSelection(Resource.Id.DeliverySelectPrintLanguageLanguage);
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each click handler reads its field at click time, so the delegate assigned last is the
        /// one passed on.
        /// </summary>
        private void DeliverySelectPrintLanguagePrint_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_printButtonClicked);
        }

        private void DeliverySelectPrintLanguageESign_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_eSignButtonClicked);
        }

        private void DeliverySelectPrintLanguageCallingCard_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_callingCardButtonClicked);
        }
        #endregion
    }
}
