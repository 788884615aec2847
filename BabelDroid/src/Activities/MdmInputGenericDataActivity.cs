/*
 * Connects the generic master-data input layout to IMdmInputGenericDataView so that a presenter
 * can drive the screen. OnCreate loads the layout and subscribes five buttons and the
 * product-number field. Each event is passed to a ButtonClicked delegate that the presenter stored
 * through a property, using the base class's PerformButtonClicked. The text properties look up
 * their widget on every call and read or write its text, so the screen keeps no copy of field
 * values; the only fields it declares are the seven delegates. Visibility and enabled properties
 * switch labels, fields and buttons as groups, and all widget access depends on OnCreate having
 * loaded the layout first.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using System;
using Android.Runtime;
using Java.Math;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// As on the cylinder screen, configuration changes are handled in place, so field contents
    /// survive a rotation without OnCreate running again.
    /// </summary>
    [Activity(Label = "MdmInputGenericDataActivity", ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MdmInputGenericDataActivity : AActivity, IMdmInputGenericDataView
    {
        /// <summary>
        /// Each field stores a callback that the presenter sets through the property of the same
        /// name. It stays null until assigned, and a new assignment replaces the old one.
        /// </summary>
        private ButtonClicked cancelButtonClicked;
        private ButtonClicked changeBarcodeButtonClicked;
        private ButtonClicked messageButtonClicked;
        private ButtonClicked okButtonClicked;
        private ButtonClicked productNumberChanged;
        private ButtonClicked searchCustomerButtonClicked;
        private ButtonClicked workInfoButtonClicked;

        /// <summary>
        /// Only wires the events. Unlike the cylinder screen, there are no selection lists to reset
        /// here.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Android requires an OnCreate override to call the base method; if it is skipped, the
            // activity throws when it starts.
            base.OnCreate(savedInstanceState);

            showSoftInput = true;
            // The layout must be set before the FindViewById calls below. Without it they return
            // null, and the += subscriptions throw.
            SetContentView(Resource.Layout.MdmInputGenericData);

            // Each handler is a named method that passes exactly one delegate field. Changing
            // which field a handler passes changes which presenter action that button triggers.
            Button btnChangeBarcode = FindViewById<Button>(Resource.Id.MdmInputGenericData_ButtonChangeBarcode);
            btnChangeBarcode.Click += MdmInputGenericDataButtonChangeBarcode_Click;
            Button btnMessage = FindViewById<Button>(Resource.Id.MdmInputGenericData_ButtonMessage);
            btnMessage.Click += MdmInputGenericDataButtonMaintainMessage_Click;
            Button btnOk = FindViewById<Button>(Resource.Id.MdmInputGenericData_ButtonOk);
            btnOk.Click += MdmInputGenericDataButtonOk_Click;
            Button btnSearchCustomer = FindViewById<Button>(Resource.Id.MdmInputGenericData_ButtonSearchCustomer);
            btnSearchCustomer.Click += SearchCustomerButtonClicked_Click; 
            Button btnWorkInfo = FindViewById<Button>(Resource.Id.MdmInputGenericData_ButtonWorkInfo);
            btnWorkInfo.Click += MdmInputGenericDataButtonWorkInfo_Click;
            EditText editTextProductNo = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextProductNo);
            // TextChanged also fires when MaterialNumber is set in code, so the presenter's
            // handler runs on programmatic updates too.
            editTextProductNo.TextChanged += ProductNumberChanged_Event;
        }

        #region Event Handlers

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

        public Vallalor.Babel.View.ButtonClicked ChangeBarcodeButtonClicked
        {
            get
            {
                return changeBarcodeButtonClicked;
            }
            set
            {
                changeBarcodeButtonClicked = value;
            }
        }

        public Vallalor.Babel.View.ButtonClicked MessageButtonClicked
        {
            get
            {
                return messageButtonClicked;
            }
            set
            {
                messageButtonClicked = value;
            }
        }

        public Vallalor.Babel.View.ButtonClicked OkButtonClicked
        {
            get
            {
                return okButtonClicked;
            }
            set
            {
                okButtonClicked = value;
            }
        }

        public Vallalor.Babel.View.ButtonClicked ProductNumberChanged
        {
            get
            {
                return productNumberChanged;
            }
            set
            {
                productNumberChanged = value;
            }
        }

        public Vallalor.Babel.View.ButtonClicked SearchCustomerButtonClicked
        {
            get
            {
                return searchCustomerButtonClicked;
            }
            set
            {
                searchCustomerButtonClicked = value;
            }
        }

        public Vallalor.Babel.View.ButtonClicked WorkInfoButtonClicked
        {
            get
            {
                return workInfoButtonClicked;
            }
            set
            {
                workInfoButtonClicked = value;
            }
        }

        private void MdmInputGenericDataButtonChangeBarcode_Click(object sender, EventArgs e)
        {
            // The field is read when the click happens, not when the handler is subscribed. A
            // callback the presenter assigns later is therefore used by the next click.
            PerformButtonClicked(changeBarcodeButtonClicked);
        }

        private void MdmInputGenericDataButtonMaintainMessage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(messageButtonClicked);
        }

        private void MdmInputGenericDataButtonOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(okButtonClicked);
        }

        /// <summary>
        /// Raised on every text change in the product number field, not only when editing finishes.
        /// </summary>
        private void ProductNumberChanged_Event(object sender, EventArgs e)
        {
            // The handler takes plain EventArgs. Delegate variance lets it subscribe to
            // TextChanged, whose arguments derive from EventArgs, so the changed text itself is
            // never read here.
            PerformButtonClicked(productNumberChanged);
        }

        private void SearchCustomerButtonClicked_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(searchCustomerButtonClicked);
        }

        private void MdmInputGenericDataButtonWorkInfo_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(workInfoButtonClicked);
        }

        #endregion // Event Handlers

        #region IMdmInputGenericDataView Members

        public string Barcode
        {
            get
            {
                // The barcode is shown in a TextView rather than an input field, and the getter
                // reads back whatever text that view currently shows.
                TextView barcodeNoTextView = FindViewById<TextView>(Resource.Id.MdmInputGenericData_TextViewBarCodeNo);
                return barcodeNoTextView.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_TextViewBarCodeNo, value);
            }
        }

        public string BarcodeNoLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_LabelBarCodeNo, value);
            }
        }

        /// <summary>
        /// The value is accepted and discarded; this screen shows no cancel button text.
        /// </summary>
        public string CancelButtonText
        {
            set
            {
            }
        }

        public string ChangeBarcodeButtonText
        {
            set
            {
                // Button derives from TextView, so the same SetTextViewValue helper sets the
                // button captions here and in the other button-text setters.
                SetTextViewValue(Resource.Id.MdmInputGenericData_ButtonChangeBarcode, value);
            }
        }

        public string ContainerNumb
        {
            get
            {
                // The widget is looked up on every call and its current text is returned. The
                // result therefore always matches what is on screen, and an empty field gives an
                // empty string.
                EditText gasFillingNoEditText = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextContainerNo);
                return gasFillingNoEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_EditTextContainerNo, value);
            }
        }

        public string ContainerNumbLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_LabelContainerNo, value);
            }
        }

        public string CustomerNumber
        {
            get
            {
                EditText finEditText = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextCustomerNumber);
                return finEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_EditTextCustomerNumber, value);
            }
        }

        public string CustomerNumberLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_LabelCustomerNumber, value);
            }
        }

        public string MaterialNumber
        {
            get
            {
                EditText productNoEditText = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextProductNo);
                return productNoEditText.Text;
            }
            set
            {
                // Writing here changes the product field's text, which raises TextChanged and then
                // the productNumberChanged callback. A presenter that sets MaterialNumber from
                // inside that callback re-enters it.
                SetTextViewValue(Resource.Id.MdmInputGenericData_EditTextProductNo, value);
            }
        }

        public string MessageButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_ButtonMessage, value);
            }
        }

        public string OkButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_ButtonOk, value);
            }
        }

        public string OriginCode
        {
            get
            {
                EditText ursprungsCodeEditText = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextOriginCode);
                return ursprungsCodeEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_EditTextOriginCode, value);
            }
        }

        public string OriginCodeLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_LabelOriginCode, value);
            }
        }

        /// <summary>
        /// Write-only here: the "--" placeholder stands for an empty description. A null value
        /// throws, because Equals is called on it.
        /// </summary>
        public string ProductDescription
        {
            set
            {
                // For example, an empty string is displayed as "--", while "ABC" is displayed
                // unchanged. Unlike the cylinder screen, no getter maps "--" back to empty.
                SetTextViewValue(Resource.Id.MdmInputGenericData_TextViewProductDesc, value.Equals(string.Empty) ? "--" : value);
            }
        }

        public string ProductLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_LabelProduct, value);
            }
        }

        public string ProductNoLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_LabelProductNo, value);
            }
        }

        public string WorkInfoButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputGenericData_ButtonWorkInfo, value);
            }
        }
        /// <summary>
        /// HasFocus is true when this view or one of its descendants holds focus. The cylinder
        /// screen checks IsFocused instead.
        /// </summary>
        public bool ContainerNumbFocused
        {
            get
            {
                EditText gasFillingNoEditText = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextContainerNo);
                return gasFillingNoEditText.HasFocus;
            }
        }

        public bool CustomerNumberFocused
        {
            get
            {
                EditText finEditText = FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextCustomerNumber);
                // This uses the same HasFocus test as ContainerNumbFocused, not the IsFocused
                // check of the cylinder screen.
                return finEditText.HasFocus;
            }
        }

        /// <summary>
        /// The label, the input field and the search button are switched as one group. No getter
        /// exists on this screen.
        /// </summary>
        public bool CustomerVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputGenericData_LabelCustomerNumber, value);
                SetViewVisibility(Resource.Id.MdmInputGenericData_EditTextCustomerNumber, value);
                SetViewVisibility(Resource.Id.MdmInputGenericData_ButtonSearchCustomer, value);
            }
        }

        public bool OriginCodeVisible
        {
            set
            {
                // One flag switches both the label and the field. There is no getter, so the
                // presenter has to remember the state it set.
                SetViewVisibility(Resource.Id.MdmInputGenericData_LabelOriginCode, value);
                SetViewVisibility(Resource.Id.MdmInputGenericData_EditTextOriginCode, value);
            }
        }

        /// <summary>
        /// Only the product number field is enabled or disabled. Its label and the description text
        /// stay as they are.
        /// </summary>
        public bool ProductEnabled
        {
            get
            {
                // The getter reports only the product field's own Enabled flag, the same single
                // view that the setter switches.
                EditText productNoEditText =
                    FindViewById<EditText>(Resource.Id.MdmInputGenericData_EditTextProductNo);
                return productNoEditText.Enabled;
            }
            set
            {
                SetViewItemEnabled(Resource.Id.MdmInputGenericData_EditTextProductNo, value);
            }
        }

        #endregion
    }
}
