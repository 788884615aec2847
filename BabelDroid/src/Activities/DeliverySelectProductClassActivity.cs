/*
 * Android screen for choosing a product to deliver: a product number with a search button, a batch
 * number, an inhouse and a customer-owned flag, and one of five container types. The container
 * types are check boxes made to act like radio buttons. _containerTypeIds lists them,
 * _containerTypeId remembers the current one, and _settingContainerType silences the CheckedChange
 * events that the code itself raises. A type becomes current either when the user checks a box or
 * through ActivateContainerType (used by ClickBottleButton and SetProductSearchParameter). Either
 * way, the matching handler from GetContainerTypeHandler runs. InitButtons clears the selection
 * without running any handler.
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
    /// The screen of IDeliverySelectProductClassView.
    /// </summary>
    [Activity(Label = "DeliverySelectProductClassActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliverySelectProductClassActivity : AActivity, IDeliverySelectProductClassView
    {
        /// <summary>
        /// Handlers the controller sets through the properties below; each one is read only when
        /// its event fires.
        /// </summary>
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
        /// <summary>
        /// The container type check boxes act as radio buttons: ids of the boxes, the box checked
        /// last, and a flag that is set while the boxes are changed in code.
        /// </summary>
        private int[] _containerTypeIds = new int[]
        {
            Resource.Id.DeliverySelectProductClassBottleLabel,
            Resource.Id.DeliverySelectProductClassBundleLabel,
            Resource.Id.DeliverySelectProductClassPalletLabel,
            Resource.Id.DeliverySelectProductClassIceBoxLabel,
            Resource.Id.DeliverySelectProductClassGenericContainerLabel
        };
        /// <summary>
        /// Resource id of the type activated last, with 0 meaning none. The CheckedChange handler
        /// compares against it to tell a user unchecking the current type from other changes.
        /// </summary>
        private int _containerTypeId = 0;
        /// <summary>
        /// True only inside CheckContainerType, so the CheckedChange events raised by its own
        /// Checked assignments are ignored instead of re-running handlers.
        /// </summary>
        private bool _settingContainerType = false;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliverySelectProductClass);
            // TextChanged fires on each change of the product number text, so ProductNumberChanged
            // is passed on once per change.
            FindViewById<EditText>(Resource.Id.DeliverySelectProductClassProductNumber).TextChanged += DeliverySelectProductClassProductNumber_TextChanged;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassOk).Click += DeliverySelectProductClassOk_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassCancel).Click += DeliverySelectProductClassCancel_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectProductClassSearch).Click += DeliverySelectProductClassSearch_Click;
            // All five container boxes share one CheckedChange handler, which works out from the
            // sender which box changed.
            foreach (int containerTypeId in _containerTypeIds)
            {
                FindViewById<CheckBox>(containerTypeId).CheckedChange += DeliverySelectProductClassContainerType_CheckedChange;
            }
            // The ownership box is not one of the container types; its changes go to
            // PropertyOfCustomerButtonClicked and are not grouped with them.
            FindViewById<CheckBox>(Resource.Id.DeliverySelectProductClassCustomerPropertyIs).CheckedChange += DeliverySelectProductClassCustomerPropertyIs_CheckedChange;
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
            // Unlike most properties here, OkEnabled can be read back, taken from the button's
            // current Enabled state.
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
            // The getter looks only at the batch field, while the setter shows or hides the field
            // and its label together.
            get { return GetVisibility(FindViewById(Resource.Id.DeliverySelectProductClassBatchNumber).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliverySelectProductClassBatchNumber, value);
                SetViewVisibility(Resource.Id.DeliverySelectProductClassBatchNumberLabel, value);
            }
        }

        public bool ValuationVisible
        {
            set { SetViewVisibility(Resource.Id.DeliverySelectProductClassValuation, value); }
        }

        public bool PalletGenericVisible
        {
            set
            {
                // One flag shows or hides both the pallet and generic boxes; it does not change
                // which type is checked or _containerTypeId.
                SetViewVisibility(Resource.Id.DeliverySelectProductClassPalletLabel, value);
                SetViewVisibility(Resource.Id.DeliverySelectProductClassGenericContainerLabel, value);
            }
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

        /// <summary>
        /// Checks the bottle type and runs its handler at once, on the caller's thread, as a
        /// click on it would.
        /// </summary>
        public void ClickBottleButton()
        {
            ActivateContainerType(Resource.Id.DeliverySelectProductClassBottleLabel);
        }

        /// <summary>
        /// Restores a search made before: its container type ("01" cylinder, "02" bundle, "03"
        /// pallet, "04" ice bin, "05" generic) is activated and its ownership checked.
        /// </summary>
        public void SetProductSearchParameter(ProductSearchParameter searchParameter)
        {
            CustomerPropertyIsChecked = searchParameter.CustomerOwned;
            // Any container type not matched by a case falls to default and activates the bottle,
            // so the bottle handler runs for it.
            switch (searchParameter.ContainerType)
            {
                case AContainer.ContainerTypeBundle:
                    ActivateContainerType(Resource.Id.DeliverySelectProductClassBundleLabel);
                    break;
                case AContainer.ContainerTypePallet:
                    ActivateContainerType(Resource.Id.DeliverySelectProductClassPalletLabel);
                    break;
                case AContainer.ContainerTypeIceBin:
                    ActivateContainerType(Resource.Id.DeliverySelectProductClassIceBoxLabel);
                    break;
                case AContainer.ContainerTypeGeneric:
                    ActivateContainerType(Resource.Id.DeliverySelectProductClassGenericContainerLabel);
                    break;
                default:
                    ActivateContainerType(Resource.Id.DeliverySelectProductClassBottleLabel);
                    break;
            }
        }

        /// <summary>
        /// No container type is selected at the start.
        /// </summary>
        public void InitButtons()
        {
            // 0 matches none of the box ids, so CheckContainerType unchecks all five. Unlike
            // ActivateContainerType, no type handler runs here.
            _containerTypeId = 0;
            // RunOnUiThread runs the change at once when already on the UI thread, and otherwise
            // posts it there.
            RunOnUiThread(() => CheckContainerType(0));
        }
        #endregion

        #region --- container type ---
        /// <summary>
        /// Checks the box of the given container type and unchecks the others, without raising
        /// their handlers.
        /// </summary>
        private void CheckContainerType(int containerTypeId)
        {
            // Setting Checked on a box whose state changes raises CheckedChange right away.
            // Example: with bottle current, CheckContainerType(pallet) unchecks bottle, and that
            // event is dropped because the flag is set. Without the flag, that event would be
            // treated as a user action.
            _settingContainerType = true;
            foreach (int id in _containerTypeIds)
            {
                // Exactly one box ends up checked when the id is one of the five, and none when it
                // is not.
                FindViewById<CheckBox>(id).Checked = id == containerTypeId;
            }
            _settingContainerType = false;
        }

        /// <summary>
        /// Maps a box id to its handler field. Any id not listed, including the bottle id and 0,
        /// yields the bottle handler, which may be null.
        /// </summary>
        private ButtonClicked GetContainerTypeHandler(int containerTypeId)
        {
            if (containerTypeId == Resource.Id.DeliverySelectProductClassBundleLabel)
            {
                return _bundleButtonActivated;
            }
            if (containerTypeId == Resource.Id.DeliverySelectProductClassPalletLabel)
            {
                return _palletButtonActivated;
            }
            if (containerTypeId == Resource.Id.DeliverySelectProductClassIceBoxLabel)
            {
                return _iceBoxButtonActivated;
            }
            if (containerTypeId == Resource.Id.DeliverySelectProductClassGenericContainerLabel)
            {
                return _genericButtonActivated;
            }
            return _bottleButtonActivated;
        }

        /// <summary>
        /// Selects a container type from code and runs its handler on the calling thread.
        /// </summary>
        private void ActivateContainerType(int containerTypeId)
        {
            // Set before the boxes change, so that a later user uncheck of this box is recognised
            // as an attempt to uncheck the current type.
            _containerTypeId = containerTypeId;
            // Off the UI thread the check is only posted, so the handler below can run before the
            // boxes show the new type.
            RunOnUiThread(() => CheckContainerType(containerTypeId));
            // Called directly rather than through PerformButtonClicked as user clicks are, and
            // skipped when no handler is assigned.
            ButtonClicked handler = GetContainerTypeHandler(containerTypeId);
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// A type checked by the user becomes the only checked one and its handler runs; the
        /// checked type cannot be unchecked, as with radio buttons.
        /// </summary>
        private void DeliverySelectProductClassContainerType_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Events caused by CheckContainerType's own assignments stop here.
            if (_settingContainerType)
            {
                return;
            }

            // The sender is matched against the five boxes; if none matches, the id stays 0.
            int containerTypeId = 0;
            foreach (int id in _containerTypeIds)
            {
                if (FindViewById<CheckBox>(id) == sender)
                {
                    containerTypeId = id;
                }
            }

            // Unchecking the current type re-checks it, so the user can leave a type only by
            // checking another. Uncheck events for any other box change nothing.
            if (!e.IsChecked)
            {
                if (containerTypeId == _containerTypeId)
                {
                    CheckContainerType(containerTypeId);
                }
                return;
            }

            // Example: with bottle current, the user taps pallet, and the event arrives with
            // IsChecked true. Pallet becomes current, bottle is unchecked silently, and the pallet
            // handler is passed on.
            _containerTypeId = containerTypeId;
            CheckContainerType(containerTypeId);
            PerformButtonClicked(GetContainerTypeHandler(containerTypeId));
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliverySelectProductClassProductNumber_TextChanged(object sender, EventArgs e)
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

        /// <summary>
        /// The search returns the product number found, which is put into the product field (an
        /// empty result, e.g. when the search opened its own screen, leaves the field as it is).
        /// </summary>
        private void DeliverySelectProductClassSearch_Click(object sender, EventArgs e)
        {
            // Copied before the closure, so this click uses the handler assigned when it happened;
            // with none assigned, nothing runs.
            SearchButtonClicked searchButtonClicked = _searchButtonClicked;
            if (searchButtonClicked == null)
            {
                return;
            }
            PerformButtonClicked(() =>
            {
                string productNumber = searchButtonClicked();
                if (!string.IsNullOrEmpty(productNumber))
                {
                    // Set on the same EditText whose TextChanged event is wired to
                    // ProductNumberChanged in OnCreate.
                    ProductNumber = productNumber;
                }
            });
        }

        private void DeliverySelectProductClassCustomerPropertyIs_CheckedChange(object sender, EventArgs e)
        {
            // Passed on for every change of the ownership box, whether checked or unchecked. No
            // guard flag applies here.
            PerformButtonClicked(_propertyOfCustomerButtonClicked);
        }
        #endregion
    }
}
