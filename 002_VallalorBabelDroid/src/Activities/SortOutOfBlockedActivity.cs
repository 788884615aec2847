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
    /// The screen of ISortOutOfBlockedView.
    /// </summary>
    [Activity(Label = "SortOutOfBlockedActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortOutOfBlockedActivity : AActivity, ISortOutOfBlockedView
    {
        private OutOfBlockedStockClicked _outOfBlockedStockButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortOutOfBlocked);

        }
        #endregion

        #region --- ISortOutOfBlockedView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortOutOfBlockedOK, value); }
        }

        public Boolean InitStorageLocations
        {
            get { return FindViewById<CheckBox>(Resource.Id.SortOutOfBlockedInitStorageLocations).Checked; }
        }

        public void PressEnter()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void AddStorageLocation(ComboBoxItem newStoreLoc)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void ResetStorageLocations()
        {
            throw new NotImplementedException();  // TODO(gen)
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
            get { throw new NotImplementedException(); }
        }  // TODO(gen)

        public void AddContainerState(ComboBoxItem newState)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void AddStockType(ComboBoxItem newState)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetDefaultContainerState(string value)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetDefaultStockType(string value)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetDefaultStorageLocation(string value)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void ResetComboboxes()
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---

        #endregion
    }
}
