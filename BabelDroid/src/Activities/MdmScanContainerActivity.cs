/*
 * Backs a scan step where a container barcode is entered and, when shown, a serial number as well,
 * with OK and Cancel forwarded to delegates set by a presenter. The presenter sets the captions,
 * reads both fields, can check whether the barcode field has focus, shows or hides the serial
 * number part, and can move focus into it. Each click handler reads its delegate field at click
 * time and hands it to PerformButtonClicked.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IMdmScanContainerView.
    /// </summary>
    [Activity(Label = "MdmScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmScanContainerActivity : AActivity, IMdmScanContainerView
    {
        /// <summary>
        /// Both delegates are stored unchanged by their properties and read only in the matching
        /// click handler.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MdmScanContainer);
            FindViewById<Button>(Resource.Id.MdmScanContainerOk).Click += MdmScanContainerOk_Click;
            FindViewById<Button>(Resource.Id.MdmScanContainerCancel).Click += MdmScanContainerCancel_Click;
        }
        #endregion

        #region --- IMdmScanContainerView impl. ---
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

        public string MessageLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmScanContainerMessageLabel, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmScanContainerBarcodeLabel, value); }
        }

        public string SerialNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmScanContainerSerialNumberLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmScanContainerOk, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmScanContainerCancel, value); }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.MdmScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.MdmScanContainerBarcode, value); }
        }

        public string SerialNumber
        {
            get { return FindViewById<EditText>(Resource.Id.MdmScanContainerSerialNumber).Text; }
            set { SetTextViewValue(Resource.Id.MdmScanContainerSerialNumber, value); }
        }

        public bool SerialNumberVisible
        {
            // Converts the field's Android Visibility through GetVisibility and looks only at the
            // serial number field. The label matches it as long as visibility is changed through
            // this setter, which always switches both.
            get { return GetVisibility(FindViewById(Resource.Id.MdmScanContainerSerialNumber).Visibility); }
            set
            {
                // Field and label are switched together, keeping them in step for the getter
                // above.
                SetViewVisibility(Resource.Id.MdmScanContainerSerialNumber, value);
                SetViewVisibility(Resource.Id.MdmScanContainerSerialNumberLabel, value);
            }
        }

        public bool BarcodeFocused
        {
            // True only while the barcode field holds input focus at the moment of the read.
            get { return FindViewById(Resource.Id.MdmScanContainerBarcode).IsFocused; }
        }

        public void FocusSerialNumber()
        {
            // Moves input focus to the serial number field, so the next keystrokes go there
            // instead of to the barcode.
            SetFocus(Resource.Id.MdmScanContainerSerialNumber);
        }
        #endregion

        #region --- button clicked handlers ---
        private void MdmScanContainerOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void MdmScanContainerCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
