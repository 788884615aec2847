/*
 * A screen with three combo boxes (storage location, container state and stock type) and an OK
 * button. The driving code fills the lists with AddStorageLocation, AddContainerState and
 * AddStockType, and picks default entries by value with the SetDefault methods. OK and Enter both
 * pass the selected values of all three lists to OutOfBlockedStockButtonClicked. All three lists
 * go through ClearComboBox in OnCreate. Afterwards they are reset in two groups:
 * ResetStorageLocations covers the storage location list, and ResetComboboxes covers the other
 * two.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ISortOutOfBlockedView.
    /// </summary>
    [Activity(Label = "SortOutOfBlockedActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortOutOfBlockedActivity : AActivity, ISortOutOfBlockedView
    {
        /// <summary>
        /// Null until set from outside; while it is null, OK and Enter do nothing.
        /// </summary>
        private OutOfBlockedStockClicked _outOfBlockedStockButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout is loaded first, so the button and the three combo box ids below can be
            // found in it.
            SetContentView(Resource.Layout.SortOutOfBlocked);
            FindViewById<Button>(Resource.Id.SortOutOfBlockedOK).Click += SortOutOfBlockedOK_Click;
            // Each list goes through ClearComboBox before the driving code adds its entries.
            ClearComboBox(Resource.Id.SortOutOfBlockedStorageLocation);
            ClearComboBox(Resource.Id.SortOutOfBlockedContainerState);
            ClearComboBox(Resource.Id.SortOutOfBlockedStockType);
        }
        #endregion

        #region --- ISortOutOfBlockedView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortOutOfBlockedOK, value); }
        }

        /// <summary>
        /// The storage location list still has to be filled while it is empty.
        /// </summary>
        public Boolean InitStorageLocations
        {
            // Only the storage location list is checked. The container state and stock type lists
            // have their own count and reset members.
            get { return GetComboBoxItemCount(Resource.Id.SortOutOfBlockedStorageLocation) == 0; }
        }

        /// <summary>
        /// Enter does what OK does: the movement out of blocked stock starts.
        /// </summary>
        public void PressEnter()
        {
            OutOfBlockedStock();
        }

        public void AddStorageLocation(ComboBoxItem newStoreLoc)
        {
            AddComboBoxItem(Resource.Id.SortOutOfBlockedStorageLocation, newStoreLoc);
        }

        public void ResetStorageLocations()
        {
            ClearComboBox(Resource.Id.SortOutOfBlockedStorageLocation);
        }

        public OutOfBlockedStockClicked OutOfBlockedStockButtonClicked
        {
            get { return _outOfBlockedStockButtonClicked; }
            set { _outOfBlockedStockButtonClicked = value; }
        }

        public String StockTypeLabelText
        {
            set { SetTextViewValue(Resource.Id.SortOutOfBlockedStockTypeLabel, value); }
        }

        public String StorageLocationLabelText
        {
            set { SetTextViewValue(Resource.Id.SortOutOfBlockedStorageLocationLabel, value); }
        }

        public String ContainerStateLabelText
        {
            set { SetTextViewValue(Resource.Id.SortOutOfBlockedContainerStateLabel, value); }
        }

        public Int32 ContainerStatesCount
        {
            // Counts the entries in the container state combo box, as added through
            // AddContainerState.
            get { return GetComboBoxItemCount(Resource.Id.SortOutOfBlockedContainerState); }
        }

        public void AddContainerState(ComboBoxItem newState)
        {
            AddComboBoxItem(Resource.Id.SortOutOfBlockedContainerState, newState);
        }

        public void AddStockType(ComboBoxItem newState)
        {
            // The item goes into the stock type combo box.
            AddComboBoxItem(Resource.Id.SortOutOfBlockedStockType, newState);
        }

        public void SetDefaultContainerState(string value)
        {
            // The entry is chosen by its value, so call this after AddContainerState has added the
            // matching entry.
            SelectComboBoxValue(Resource.Id.SortOutOfBlockedContainerState, value);
        }

        public void SetDefaultStockType(string value)
        {
            // Chosen by value, like SetDefaultContainerState, so the stock types must be added
            // first.
            SelectComboBoxValue(Resource.Id.SortOutOfBlockedStockType, value);
        }

        public void SetDefaultStorageLocation(string value)
        {
            // Chosen by value, so call this after AddStorageLocation has added the entry.
            SelectComboBoxValue(Resource.Id.SortOutOfBlockedStorageLocation, value);
        }

        /// <summary>
        /// Empties the container state and stock type lists; the storage locations have their own
        /// reset (ResetStorageLocations).
        /// </summary>
        public void ResetComboboxes()
        {
            ClearComboBox(Resource.Id.SortOutOfBlockedContainerState);
            ClearComboBox(Resource.Id.SortOutOfBlockedStockType);
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortOutOfBlockedOK_Click(object sender, EventArgs e)
        {
            // OK and PressEnter share OutOfBlockedStock, so both paths behave the same way.
            OutOfBlockedStock();
        }

        /// <summary>
        /// Hands the values of the selected storage location, container state and stock type to
        /// the action; an empty value means none is selected.
        /// </summary>
        private void OutOfBlockedStock()
        {
            // The local copy makes the lambda call the action that was set at click time.
            OutOfBlockedStockClicked outOfBlockedStockButtonClicked = _outOfBlockedStockButtonClicked;
            if (outOfBlockedStockButtonClicked == null)
            {
                return;
            }
            // All three values are read before the lambda is built. Their order (storage location,
            // container state, stock type) matches the arguments of the call below.
            string storageLocation = GetComboBoxValue(Resource.Id.SortOutOfBlockedStorageLocation);
            string status = GetComboBoxValue(Resource.Id.SortOutOfBlockedContainerState);
            string stockType = GetComboBoxValue(Resource.Id.SortOutOfBlockedStockType);
            PerformButtonClicked(() => outOfBlockedStockButtonClicked(storageLocation, status, stockType));
        }
        #endregion
    }
}
