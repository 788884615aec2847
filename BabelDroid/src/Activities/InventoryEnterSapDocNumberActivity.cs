/*
 * Collects the data for an inventory document: the inventory number and fiscal year as free text,
 * and a container state, stock type and storage location each chosen from a combo list. The
 * presenter fills each list with the matching Add method, then picks a preset with the matching
 * SetDefault method, and reads the choices back through the list getters. OK and cancel hand their
 * stored delegates to PerformButtonClicked at click time. All three lists are emptied in OnCreate
 * and by ResetComboboxes, because the Add methods only append and a refill would otherwise
 * duplicate entries.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Inventory;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IInventoryEnterSapDocNumberView.
    /// </summary>
    [Activity(Label = "InventoryEnterSapDocNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class InventoryEnterSapDocNumberActivity : AActivity, IInventoryEnterSapDocNumberView
    {
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.InventoryEnterSapDocNumber);
            FindViewById<Button>(Resource.Id.InventoryEnterSapDocNumberOk).Click += InventoryEnterSapDocNumberOk_Click;
            FindViewById<Button>(Resource.Id.InventoryEnterSapDocNumberCancel).Click += InventoryEnterSapDocNumberCancel_Click;
            // The lists start empty, so the presenter's first fill is their only content.
            ClearComboBox(Resource.Id.InventoryEnterSapDocNumberContainerState);
            ClearComboBox(Resource.Id.InventoryEnterSapDocNumberStockType);
            ClearComboBox(Resource.Id.InventoryEnterSapDocNumberStorageLocation);
        }
        #endregion

        #region --- IInventoryEnterSapDocNumberView impl. ---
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

        public string ContainerState
        {
            // Reads the selected entry through the inherited combo helper; the stock type and
            // storage location getters below work the same way on their own lists.
            get { return GetComboBoxValue(Resource.Id.InventoryEnterSapDocNumberContainerState); }
        }

        public string ContainerStateLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberContainerStateLabel, value); }
        }

        public int ContainerStatesCount
        {
            // Number of entries in the container state list, for example 0 right after
            // ResetComboboxes.
            get { return GetComboBoxItemCount(Resource.Id.InventoryEnterSapDocNumberContainerState); }
        }

        public string FiscalYear
        {
            // Returned as typed with no check or conversion here, so non-numeric text reaches the
            // presenter unchanged.
            get { return FindViewById<EditText>(Resource.Id.InventoryEnterSapDocNumberFiscalYear).Text; }
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberFiscalYear, value); }
        }

        public string FiscalYearLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberFiscalYearLabel, value); }
        }

        public string InventoryLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberInventoryLabel, value); }
        }

        public string InventoryNumber
        {
            get { return FindViewById<EditText>(Resource.Id.InventoryEnterSapDocNumberInventoryNumber).Text; }
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberInventoryNumber, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberOk, value); }
        }

        public string StockType
        {
            get { return GetComboBoxValue(Resource.Id.InventoryEnterSapDocNumberStockType); }
        }

        public string StockTypeLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberStockTypeLabel, value); }
        }

        public string StorageLocation
        {
            get { return GetComboBoxValue(Resource.Id.InventoryEnterSapDocNumberStorageLocation); }
        }

        public string StorageLocationLabelText
        {
            set { SetTextViewValue(Resource.Id.InventoryEnterSapDocNumberStorageLocationLabel, value); }
        }

        /// <summary>
        /// Each call appends, so entries appear in the order the presenter adds them.
        /// </summary>
        public void AddContainerState(ComboBoxItem newState)
        {
            AddComboBoxItem(Resource.Id.InventoryEnterSapDocNumberContainerState, newState);
        }

        public void AddStockType(ComboBoxItem newType)
        {
            AddComboBoxItem(Resource.Id.InventoryEnterSapDocNumberStockType, newType);
        }

        public void AddStorageLocation(ComboBoxItem newStoreLoc)
        {
            AddComboBoxItem(Resource.Id.InventoryEnterSapDocNumberStorageLocation, newStoreLoc);
        }

        /// <summary>
        /// Empties the container state, stock type and storage location lists.
        /// </summary>
        public void ResetComboboxes()
        {
            // Clears the same three lists as OnCreate, so after a reset they are as they were when
            // the screen was created.
            ClearComboBox(Resource.Id.InventoryEnterSapDocNumberContainerState);
            ClearComboBox(Resource.Id.InventoryEnterSapDocNumberStockType);
            ClearComboBox(Resource.Id.InventoryEnterSapDocNumberStorageLocation);
        }

        /// <summary>
        /// Chooses an entry by its value among those already in the list, so call it after the list
        /// is filled. The other two SetDefault methods follow the same rule for their lists.
        /// </summary>
        public void SetDefaultContainerState(string value)
        {
            SelectComboBoxValue(Resource.Id.InventoryEnterSapDocNumberContainerState, value);
        }

        public void SetDefaultStockType(string value)
        {
            SelectComboBoxValue(Resource.Id.InventoryEnterSapDocNumberStockType, value);
        }

        public void SetDefaultStorageLocation(string value)
        {
            SelectComboBoxValue(Resource.Id.InventoryEnterSapDocNumberStorageLocation, value);
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// The field is read at click time, so a delegate assigned after OnCreate is still the one
        /// used.
        /// </summary>
        private void InventoryEnterSapDocNumberOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void InventoryEnterSapDocNumberCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
