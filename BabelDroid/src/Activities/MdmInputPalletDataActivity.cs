/*
 * Backs a data-entry form for a pallet, with editable fields for barcode, container number,
 * customer number, material number, maximum cylinder quantity and origin code, a product
 * description for display, and seven user actions. A presenter sets the captions through
 * setter-only string properties, reads the typed values back through the getters, and reacts to
 * the user through seven ButtonClicked delegates. OnCreate subscribes one private handler per
 * control. Each handler passes its delegate field to PerformButtonClicked at event time, so a
 * delegate assigned or replaced after OnCreate is the one that runs. Parts of the form are shown,
 * hidden, enabled or disabled by resource id through SetViewVisibility and SetViewItemEnabled.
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
    /// The screen of IMdmInputPalletDataView.
    /// </summary>
    [Activity(Label = "MdmInputPalletDataActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmInputPalletDataActivity : AActivity, IMdmInputPalletDataView
    {
        /// <summary>
        /// Each of these seven delegate fields is stored unchanged by its property and read only
        /// inside its matching handler. A field that was never set is passed along as null.
        /// </summary>
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _changeBarcodeButtonClicked;
        private ButtonClicked _messageButtonClicked;
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Despite its type name, this delegate is tied to text changes in the material number
        /// field, not to a button.
        /// </summary>
        private ButtonClicked _productNoChanged;
        private ButtonClicked _searchCustomerButtonClicked;
        private ButtonClicked _workInfoButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MdmInputPalletData);
            FindViewById<Button>(Resource.Id.MdmInputPalletDataCancel).Click += MdmInputPalletDataCancel_Click;
            FindViewById<Button>(Resource.Id.MdmInputPalletDataChangeBarcode).Click += MdmInputPalletDataChangeBarcode_Click;
            FindViewById<Button>(Resource.Id.MdmInputPalletDataMessage).Click += MdmInputPalletDataMessage_Click;
            FindViewById<Button>(Resource.Id.MdmInputPalletDataOk).Click += MdmInputPalletDataOk_Click;
            // TextChanged, unlike Click, fires on every change of the field's text. Typing "123"
            // therefore raises ProductNoChanged three times. On Android it also fires when the
            // text is replaced from code, which covers the MaterialNumber setter if that setter
            // writes the EditText.
            FindViewById<EditText>(Resource.Id.MdmInputPalletDataMaterialNumber).TextChanged += MdmInputPalletDataMaterialNumber_TextChanged;
            FindViewById<Button>(Resource.Id.MdmInputPalletDataSearchCustomer).Click += MdmInputPalletDataSearchCustomer_Click;
            FindViewById<Button>(Resource.Id.MdmInputPalletDataWorkInfo).Click += MdmInputPalletDataWorkInfo_Click;
        }
        #endregion

        #region --- IMdmInputPalletDataView impl. ---
        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public ButtonClicked ChangeBarcodeButtonClicked
        {
            get { return _changeBarcodeButtonClicked; }
            set { _changeBarcodeButtonClicked = value; }
        }

        public ButtonClicked MessageButtonClicked
        {
            get { return _messageButtonClicked; }
            set { _messageButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked ProductNoChanged
        {
            get { return _productNoChanged; }
            set { _productNoChanged = value; }
        }

        public ButtonClicked SearchCustomerButtonClicked
        {
            get { return _searchCustomerButtonClicked; }
            set { _searchCustomerButtonClicked = value; }
        }

        public ButtonClicked WorkInfoButtonClicked
        {
            get { return _workInfoButtonClicked; }
            set { _workInfoButtonClicked = value; }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.MdmInputPalletDataBarcode).Text; }
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataBarcodeLabel, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataCancel, value); }
        }

        public string ChangeBarcodeButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataChangeBarcode, value); }
        }

        public string ContainerNumber
        {
            get { return FindViewById<EditText>(Resource.Id.MdmInputPalletDataContainerNumber).Text; }
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataContainerNumber, value); }
        }

        public bool ContainerNumberFocused
        {
            // Checked at call time and true only while this field holds input focus, so two reads
            // can differ.
            get { return FindViewById(Resource.Id.MdmInputPalletDataContainerNumber).IsFocused; }
        }

        public string CustomerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataCustomerNoLabel, value); }
        }

        public string CustomerNumber
        {
            get { return FindViewById<EditText>(Resource.Id.MdmInputPalletDataCustomerNumber).Text; }
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataCustomerNumber, value); }
        }

        public bool CustomerNumberFocused
        {
            get { return FindViewById(Resource.Id.MdmInputPalletDataCustomerNumber).IsFocused; }
        }

        public bool CustomerVisible
        {
            // Targets the view id MdmInputPalletDataCustomer, which is separate from the customer
            // number field and its label, so one call switches that whole view.
            set { SetViewVisibility(Resource.Id.MdmInputPalletDataCustomer, value); }
        }

        public string MaterialNumber
        {
            get { return FindViewById<EditText>(Resource.Id.MdmInputPalletDataMaterialNumber).Text; }
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataMaterialNumber, value); }
        }

        public string MaxCylinderQuantity
        {
            // Returned as raw text: any parsing or range check of the quantity is left to the
            // caller.
            get { return FindViewById<EditText>(Resource.Id.MdmInputPalletDataMaxCylinderQuantity).Text; }
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataMaxCylinderQuantity, value); }
        }

        public string MaxQtyBottlesLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataMaxQtyBottlesLabel, value); }
        }

        public string MessageButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataMessage, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataOk, value); }
        }

        public string OriginCode
        {
            get { return FindViewById<EditText>(Resource.Id.MdmInputPalletDataOriginCode).Text; }
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataOriginCode, value); }
        }

        public string OriginCodeLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataOriginCodeLabel, value); }
        }

        public bool OriginCodeVisible
        {
            set
            {
                // Field and label are switched together, so the caption never stays visible
                // without its field.
                SetViewVisibility(Resource.Id.MdmInputPalletDataOriginCode, value);
                SetViewVisibility(Resource.Id.MdmInputPalletDataOriginCodeLabel, value);
            }
        }

        public string PalletNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataPalletNoLabel, value); }
        }

        public string ProductDescription
        {
            // Display only: there is no getter, so the shown description cannot be read back
            // through this view.
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataProductDescription, value); }
        }

        public string ProductDescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataProductDescriptionLabel, value); }
        }

        public bool ProductEnabled
        {
            // Reads the Enabled flag of the view MdmInputPalletDataProduct directly, so it reports
            // whatever that view holds, whether it came from the setter or from the layout.
            get { return FindViewById(Resource.Id.MdmInputPalletDataProduct).Enabled; }
            set { SetViewItemEnabled(Resource.Id.MdmInputPalletDataProduct, value); }
        }

        public string ProductNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataProductNoLabel, value); }
        }

        public string WorkInfoButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmInputPalletDataWorkInfo, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void MdmInputPalletDataCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void MdmInputPalletDataChangeBarcode_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_changeBarcodeButtonClicked);
        }

        private void MdmInputPalletDataMessage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_messageButtonClicked);
        }

        private void MdmInputPalletDataOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void MdmInputPalletDataMaterialNumber_TextChanged(object sender, EventArgs e)
        {
            // Routed through PerformButtonClicked like the button handlers, so material number
            // edits reach the presenter along the same path as clicks.
            PerformButtonClicked(_productNoChanged);
        }

        private void MdmInputPalletDataSearchCustomer_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_searchCustomerButtonClicked);
        }

        private void MdmInputPalletDataWorkInfo_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_workInfoButtonClicked);
        }
        #endregion
    }
}
