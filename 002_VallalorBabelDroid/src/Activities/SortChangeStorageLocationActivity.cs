using System;
using System.Collections.Generic;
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
    /// The screen of ISortChangeStorageLocationView.
    /// </summary>
    [Activity(Label = "SortChangeStorageLocationActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortChangeStorageLocationActivity : AActivity, ISortChangeStorageLocationView
    {
        private ChangeStorageLocationClicked _changeStorageLocationClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortChangeStorageLocation);
            FindViewById<Button>(Resource.Id.SortChangeStorageLocationOK).Click += SortChangeStorageLocationOK_Click;
            ClearComboBox(Resource.Id.SortChangeStorageLocationFrom);
            ClearComboBox(Resource.Id.SortChangeStorageLocationTo);
        }
        #endregion

        #region --- ISortChangeStorageLocationView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortChangeStorageLocationOK, value); }
        }

        /// <summary>
        /// The storage location lists still have to be filled while they are empty.
        /// </summary>
        public Boolean InitStorageLocations
        {
            get { return _comboBoxItems[Resource.Id.SortChangeStorageLocationFrom].Count == 0; }
        }

        /// <summary>
        /// Enter does what OK does: the move between the two selected storage locations starts.
        /// </summary>
        public void PressEnter()
        {
            ChangeStorageLocation();
        }

        /// <summary>
        /// Each storage location is offered both as source and as destination.
        /// </summary>
        public void AddStorageLocation(ComboBoxItem newStoreLoc)
        {
            AddComboBoxItem(Resource.Id.SortChangeStorageLocationFrom, newStoreLoc);
            AddComboBoxItem(Resource.Id.SortChangeStorageLocationTo, newStoreLoc);
        }

        public void ResetStorageLocations()
        {
            ClearComboBox(Resource.Id.SortChangeStorageLocationFrom);
            ClearComboBox(Resource.Id.SortChangeStorageLocationTo);
        }

        public ChangeStorageLocationClicked ChangeStorageLocationClicked
        {
            get { return _changeStorageLocationClicked; }
            set { _changeStorageLocationClicked = value; }
        }

        public String FromStLocLabelText
        {
            set { SetTextViewValue(Resource.Id.SortChangeStorageLocationFromStLocLabel, value); }
        }

        public String ToStLocLabelText
        {
            set { SetTextViewValue(Resource.Id.SortChangeStorageLocationToStLocLabel, value); }
        }
        #endregion

        #region --- combo boxes ---
        /// <summary>
        /// The items of each spinner (by spinner id); a spinner shows their texts and gives back
        /// the value (ComboBoxItem.Value) of the selected one.
        /// </summary>
        private Dictionary<int, List<ComboBoxItem>> _comboBoxItems = new Dictionary<int, List<ComboBoxItem>>();

        private void ClearComboBox(int spinnerId)
        {
            _comboBoxItems[spinnerId] = new List<ComboBoxItem>();
            ClearSpinnerStringSelection(spinnerId);
        }

        private void AddComboBoxItem(int spinnerId, ComboBoxItem item)
        {
            _comboBoxItems[spinnerId].Add(item);
            AddSpinnerStringSelectionItem(spinnerId, item.ToString());
        }

        /// <summary>
        /// Selects the item with the given value; an unknown value leaves the selection as it is.
        /// </summary>
        private void SelectComboBoxValue(int spinnerId, string value)
        {
            int position = _comboBoxItems[spinnerId].FindIndex(item => item.Value.Equals(value));
            if (position >= 0)
            {
                RunOnUiThread(() => FindViewById<Spinner>(spinnerId).SetSelection(position));
            }
        }

        private ComboBoxItem GetSelectedComboBoxItem(int spinnerId)
        {
            List<ComboBoxItem> items = _comboBoxItems[spinnerId];
            int position = FindViewById<Spinner>(spinnerId).SelectedItemPosition;
            return position >= 0 && position < items.Count ? items[position] : null;
        }

        /// <summary>
        /// The value of the selected item, or an empty string.
        /// </summary>
        private string GetComboBoxValue(int spinnerId)
        {
            ComboBoxItem item = GetSelectedComboBoxItem(spinnerId);
            return item == null ? string.Empty : item.Value;
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortChangeStorageLocationOK_Click(object sender, EventArgs e)
        {
            ChangeStorageLocation();
        }

        /// <summary>
        /// Hands the values (numbers) of the selected source and destination storage locations to
        /// the action; an empty value means none is selected.
        /// </summary>
        private void ChangeStorageLocation()
        {
            ChangeStorageLocationClicked changeStorageLocationClicked = _changeStorageLocationClicked;
            if (changeStorageLocationClicked == null)
            {
                return;
            }
            string storageLocationFrom = GetComboBoxValue(Resource.Id.SortChangeStorageLocationFrom);
            string storageLocationTo = GetComboBoxValue(Resource.Id.SortChangeStorageLocationTo);
            PerformButtonClicked(() => changeStorageLocationClicked(storageLocationFrom, storageLocationTo));
        }
        #endregion
    }
}
