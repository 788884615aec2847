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
            get { return GetComboBoxItemCount(Resource.Id.SortChangeStorageLocationFrom) == 0; }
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
