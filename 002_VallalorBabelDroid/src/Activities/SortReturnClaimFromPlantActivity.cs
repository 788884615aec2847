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
    /// The screen of ISortReturnClaimFromPlantView.
    /// </summary>
    [Activity(Label = "SortReturnClaimFromPlantActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortReturnClaimFromPlantActivity : AActivity, ISortReturnClaimFromPlantView
    {
        private ReturnClaimFromPlantClicked _returnClaimFromPlantClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortReturnClaimFromPlant);

        }
        #endregion

        #region --- ISortReturnClaimFromPlantView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortReturnClaimFromPlantOK, value); }
        }

        public Boolean InitStorageLocations
        {
            get { return FindViewById<CheckBox>(Resource.Id.SortReturnClaimFromPlantInitStorageLocations).Checked; }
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

        public ReturnClaimFromPlantClicked ReturnClaimFromPlantClicked
        {
            get { return _returnClaimFromPlantClicked; }
            set { _returnClaimFromPlantClicked = value; }
        }

        public String PlantLabelText
        {
            set { SetTextViewValue(Resource.Id.SortReturnClaimFromPlantPlantLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---

        #endregion
    }
}
