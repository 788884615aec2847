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
    /// The screen of IDeliverySelectProductClassView.
    /// </summary>
    [Activity(Label = "DeliverySelectProductClassActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliverySelectProductClassActivity : AActivity, IDeliverySelectProductClassView
    {
        private ButtonClicked _productNumberChanged;
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;
        private SearchButtonClicked _searchButtonClicked;
        private ButtonClicked _genericButtonActivated;
        private ButtonClicked _bottleButtonActivated;
        private ButtonClicked _palletButtonActivated;
        private ButtonClicked _bundleButtonActivated;
        private ButtonClicked _iceBoxButtonActivated;
        private ButtonClicked _propertyOfCustomerButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliverySelectProductClass);
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassProductNumberChanged).Click += DeliverySelectProductClassProductNumberChanged_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassOk).Click += DeliverySelectProductClassOk_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassCancel).Click += DeliverySelectProductClassCancel_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassGenericButtonActivated).Click += DeliverySelectProductClassGenericButtonActivated_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassBottleButtonActivated).Click += DeliverySelectProductClassBottleButtonActivated_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassPalletButtonActivated).Click += DeliverySelectProductClassPalletButtonActivated_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassBundleButtonActivated).Click += DeliverySelectProductClassBundleButtonActivated_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassIceBoxButtonActivated).Click += DeliverySelectProductClassIceBoxButtonActivated_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassPropertyOfCustomer).Click += DeliverySelectProductClassPropertyOfCustomer_Click;
        }
        #endregion

        #region --- IDeliverySelectProductClassView impl. ---
        public string ProductNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassProductNoLabel, value); }
        }

        public string ProductNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliverySelectProductClassProductNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassProductNumber, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassBarcodeLabel, value); }
        }

        public string Barcode
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassBarcode, value); }
        }

        public string BatchNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassBatchNumberLabel, value); }
        }

        public string BatchNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliverySelectProductClassBatchNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassBatchNumber, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassCancel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassOk, value); }
        }

        public string SearchButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassSearch, value); }
        }

        public string ContainerTypeLabel
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassContainerTypeLabel, value); }
        }

        public string PalletLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassPalletLabel, value); }
        }

        public string BottleLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassBottleLabel, value); }
        }

        public string IceBoxLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassIceBoxLabel, value); }
        }

        public string BundleLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassBundleLabel, value); }
        }

        public bool OkEnabled
        {
            get { return FindViewById(Resource.Id.DeliverySelectProductClassOk).Enabled; }
            set { SetViewItemEnabled(Resource.Id.DeliverySelectProductClassOk, value); }
        }

        public bool InhouseChecked
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliverySelectProductClassInhouse).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliverySelectProductClassInhouse, value); }
        }

        public string Description
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassDescription, value); }
        }

        public string GenericContainerLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassGenericContainerLabel, value); }
        }

        public string CustomerPropertyLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectProductClassCustomerPropertyLabel, value); }
        }

        public bool CustomerPropertyIsChecked
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliverySelectProductClassCustomerPropertyIs).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliverySelectProductClassCustomerPropertyIs, value); }
        }

        public bool ProductNumberVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.DeliverySelectProductClassProductNumber).Visibility); }
            set { SetViewVisibility(Resource.Id.DeliverySelectProductClassProductNumber, value); }
        }

        public bool BatchVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.DeliverySelectProductClassBatch).Visibility); }
            set { SetViewVisibility(Resource.Id.DeliverySelectProductClassBatch, value); }
        }

        public bool ValuationVisible
        {
            set { SetViewVisibility(Resource.Id.DeliverySelectProductClassValuation, value); }
        }

        public bool PalletGenericVisible
        {
            set { SetViewVisibility(Resource.Id.DeliverySelectProductClassPalletGeneric, value); }
        }

        public ButtonClicked ProductNumberChanged
        {
            get { return _productNumberChanged; }
            set { _productNumberChanged = value; }
        }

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

        public SearchButtonClicked SearchButtonClicked
        {
            get { return _searchButtonClicked; }
            set { _searchButtonClicked = value; }
        }

        public ButtonClicked GenericButtonActivated
        {
            get { return _genericButtonActivated; }
            set { _genericButtonActivated = value; }
        }

        public ButtonClicked BottleButtonActivated
        {
            get { return _bottleButtonActivated; }
            set { _bottleButtonActivated = value; }
        }

        public ButtonClicked PalletButtonActivated
        {
            get { return _palletButtonActivated; }
            set { _palletButtonActivated = value; }
        }

        public ButtonClicked BundleButtonActivated
        {
            get { return _bundleButtonActivated; }
            set { _bundleButtonActivated = value; }
        }

        public ButtonClicked IceBoxButtonActivated
        {
            get { return _iceBoxButtonActivated; }
            set { _iceBoxButtonActivated = value; }
        }

        public ButtonClicked PropertyOfCustomerButtonClicked
        {
            get { return _propertyOfCustomerButtonClicked; }
            set { _propertyOfCustomerButtonClicked = value; }
        }

        public void ClickBottleButton()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetProductSearchParameter(ProductSearchParameter searchParameter)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void InitButtons()
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliverySelectProductClassProductNumberChanged_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_productNumberChanged);
        }

        private void DeliverySelectProductClassOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliverySelectProductClassCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void DeliverySelectProductClassGenericButtonActivated_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_genericButtonActivated);
        }

        private void DeliverySelectProductClassBottleButtonActivated_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_bottleButtonActivated);
        }

        private void DeliverySelectProductClassPalletButtonActivated_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_palletButtonActivated);
        }

        private void DeliverySelectProductClassBundleButtonActivated_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_bundleButtonActivated);
        }

        private void DeliverySelectProductClassIceBoxButtonActivated_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_iceBoxButtonActivated);
        }

        private void DeliverySelectProductClassPropertyOfCustomer_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_propertyOfCustomerButtonClicked);
        }
        #endregion
    }
}
