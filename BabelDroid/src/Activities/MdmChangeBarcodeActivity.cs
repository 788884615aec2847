/*
 * Screen for entering a product barcode and, optionally, an RFID and a temporary barcode, each of
 * the last two behind its own checkbox. Checking or unchecking a box clears its field, shows the
 * field only while the box is checked, and then calls SetInputFocus, which moves the focus to the
 * first field still missing. The presenter sets texts and checkbox states, reads the three fields,
 * and receives the continue click through ContinueButtonClicked. Field values are written through
 * SetScannedbarcode, and labels and button texts through SetTextViewValue.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using Vallalor.Babel.Droid.Resources;

namespace Vallalor.Babel.Droid.Activities
{
    [Activity(Label = "MdmChangeBarcodeActivity", ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MdmChangeBarcodeActivity : AActivity, IMdmChangeBarcodeView
    {
        private ButtonClicked cancelButtonClicked = null;
        private ButtonClicked continueButtonClicked = null;

        /// <summary>
        /// Only the continue button and the two checkboxes get handlers here; CancelButtonClicked
        /// is stored but not connected to any view.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.MdmChangeBarcode);

            Button continueButton = FindViewById<Button>(Resource.Id.btnContinue);
            continueButton.Click += MdmChangeBarcodeButtonContinue_Click;

            CheckBox checkBoxRfid = FindViewById<CheckBox>(Resource.Id.checkBoxRfid);
            checkBoxRfid.CheckedChange += MdmChangeBarcodeCheckBoxRfid_CheckedChange;

            CheckBox checkBoxBarcodeEmpty = FindViewById<CheckBox>(Resource.Id.checkBoxBarcodeEmpty);
            checkBoxBarcodeEmpty.CheckedChange += MdmChangeBarcodeCheckBoxTempBarcode_CheckedChange;
        }

        #region local methods
        /// <summary>
        /// Toggling the temporary-barcode checkbox clears its field, shows the field only while the
        /// box is checked and moves the focus on.
        /// </summary>
        private void MdmChangeBarcodeCheckBoxTempBarcode_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // The field is cleared before its visibility changes, so text entered earlier does not
            // come back when the box is checked again.
            TempBarcode = string.Empty;
            SetViewVisibility(Resource.Id.editTextBarcodeEmpty, TempBarcodeChecked);
            SetInputFocus();
        }

        /// <summary>
        /// Toggling RFID clears the RFID field and shows it only while the box is checked.
        /// </summary>
        private void MdmChangeBarcodeCheckBoxRfid_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            Rfid = string.Empty;
            SetViewVisibility(Resource.Id.editTextRfid, RfidChecked);
            SetInputFocus();
        }
        #endregion

        #region MdmChangeBarcode Members
        public ButtonClicked CancelButtonClicked
        {
            get
            {
                return cancelButtonClicked;
            }
            set
            {
                cancelButtonClicked = value;
            }
        }

        public ButtonClicked ContinueButtonClicked
        {
            get
            {
                return continueButtonClicked;
            }
            set
            {
                continueButtonClicked = value;
            }
        }

        private void MdmChangeBarcodeButtonContinue_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(continueButtonClicked);
        }
        #endregion

        #region IMdmChangeBarcodeView Members
        public string Barcode
        {
            set
            {
                // Written through SetScannedbarcode, the same setter used for the RFID and
                // temporary fields, while labels use SetTextViewValue.
                SetScannedbarcode(Resource.Id.editTextProductBarcode, value);
            }
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextProductBarcode).Text;
            }
        }

        public string CancelButtonText
        {
            // Empty setter: the text passed in is not shown anywhere.
            set { }
        }

        public string ContinueButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.btnContinue, value);
            }
        }

        public string Rfid
        {
            set
            {
                SetScannedbarcode(Resource.Id.editTextRfid, value);
            }
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextRfid).Text;
            }
        }

        public string RfidCheckBoxText
        {
            set
            {
                SetTextViewValue(Resource.Id.checkBoxRfid, value);
            }
        }

        public string ScanBarcodeLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewScanBarcode, value);
            }
        }

        public string TempBarcode
        {
            set
            {
                SetScannedbarcode(Resource.Id.editTextBarcodeEmpty, value);
            }
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextBarcodeEmpty).Text;
            }
        }

        public string TempBarcodeCheckBoxText
        {
            set
            {
                SetTextViewValue(Resource.Id.checkBoxBarcodeEmpty, value);
            }
        }

        public bool RfidChecked
        {
            set
            {
                SetCheckBoxChecked(Resource.Id.checkBoxRfid, value);
                // Called directly so the clear, visibility and focus logic runs even when the
                // checked state does not change and the event does not fire.
                MdmChangeBarcodeCheckBoxRfid_CheckedChange(null, null);
            }
            get
            {
                return FindViewById<CheckBox>(Resource.Id.checkBoxRfid).Checked;
            }
        }

        /// <summary>
        /// Reports the current focus of the RFID edit field as it is when queried.
        /// </summary>
        public bool RfidFocused
        {
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextRfid).IsFocused;
            }
        }

        /// <summary>
        /// The setter shows or hides both the checkbox and the field, but the getter reads only the
        /// field, which the RFID checkbox handler also hides. For example, with the box shown but
        /// unchecked, this returns false.
        /// </summary>
        public bool RfidVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.checkBoxRfid, value);
                SetViewVisibility(Resource.Id.editTextRfid, value);
            }
            get
            {
                return GetVisibility(FindViewById<EditText>(Resource.Id.editTextRfid).Visibility);
            }
        }

        public bool TempBarcodeChecked
        {
            set
            {
                SetCheckBoxChecked(Resource.Id.checkBoxBarcodeEmpty, value);
                // Runs the handler directly so the field is cleared and its visibility updated on
                // every set, not only on a real state change.
                MdmChangeBarcodeCheckBoxTempBarcode_CheckedChange(null, null);
            }
            get
            {
                return FindViewById<CheckBox>(Resource.Id.checkBoxBarcodeEmpty).Checked;
            }
        }

        public bool TempBarcodeFocused
        {
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextBarcodeEmpty).IsFocused;
            }
        }

        /// <summary>
        /// Write-only: SetInputFocus tests the field's Enabled state, not this visibility.
        /// </summary>
        public bool TempBarcodeVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.editTextBarcodeEmpty, value);
                SetViewVisibility(Resource.Id.checkBoxBarcodeEmpty, value);
            }
        }

        /// <summary>
        /// Focus moves to the first field still missing: product barcode, then RFID if it is
        /// visible and empty, then the temporary barcode field if it is enabled.
        /// </summary>
        public override void SetInputFocus()
        {
            // productBarcode is still empty
            if (Barcode.Equals(string.Empty))
            {
                SetFocus(Resource.Id.editTextProductBarcode);
            }
            else // productBarcode has already a value
            {
                // An unchecked RFID box hides the field, so RfidVisible is false and the RFID step
                // is skipped; a checked box with an empty field takes the focus.
                if (RfidVisible && Rfid.Equals(string.Empty))
                {
                    SetFocus(Resource.Id.editTextRfid);
                }
                else
                {
                    // This branch tests Enabled, not visibility. For example, with the barcode and
                    // RFID both filled, the focus goes to the temporary field if it is enabled;
                    // otherwise the focus stays where it is.
                    if (FindViewById<EditText>(Resource.Id.editTextBarcodeEmpty).Enabled)
                    {
                        SetFocus(Resource.Id.editTextBarcodeEmpty);
                    }
                }
            }
        }
        #endregion
    }
}
