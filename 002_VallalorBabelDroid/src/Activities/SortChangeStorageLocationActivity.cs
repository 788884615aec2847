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

        }
        #endregion

        #region --- ISortChangeStorageLocationView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortChangeStorageLocationOK, value); }
        }

        public Boolean InitStorageLocations
        {
            get { return FindViewById<CheckBox>(Resource.Id.SortChangeStorageLocationInitStorageLocations).Checked; }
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

        #endregion
    }
}
