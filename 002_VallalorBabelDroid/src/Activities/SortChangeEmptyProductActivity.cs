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
    /// The screen of ISortChangeEmptyProductView.
    /// </summary>
    [Activity(Label = "SortChangeEmptyProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortChangeEmptyProductActivity : AActivity, ISortChangeEmptyProductView
    {
        private ProductNumberEntered _changeEmptyProductClicked;
        private ProductNumberChanged _productNumberChanged;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortChangeEmptyProduct);

        }
        #endregion

        #region --- ISortChangeEmptyProductView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortChangeEmptyProductOK, value); }
        }

        public Boolean InitStorageLocations
        {
            get { return FindViewById<CheckBox>(Resource.Id.SortChangeEmptyProductInitStorageLocations).Checked; }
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

        public ProductNumberEntered ChangeEmptyProductClicked
        {
            get { return _changeEmptyProductClicked; }
            set { _changeEmptyProductClicked = value; }
        }

        public ProductNumberChanged ProductNumberChanged
        {
            get { return _productNumberChanged; }
            set { _productNumberChanged = value; }
        }

        public String ProductDescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.SortChangeEmptyProductProductDescriptionLabel, value); }
        }

        public String ProductNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.SortChangeEmptyProductProductNumberLabel, value); }
        }

        public String ProductNumber
        {
            get { return FindViewById<EditText>(Resource.Id.SortChangeEmptyProductProductNumber).Text; }
            set { SetTextViewValue(Resource.Id.SortChangeEmptyProductProductNumber, value); }
        }
        #endregion

        #region --- button clicked handlers ---

        #endregion
    }
}
