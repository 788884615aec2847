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
    /// The screen of IFillIcebinEnterQuantityView.
    /// </summary>
    [Activity(Label = "FillIcebinEnterQuantityActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillIcebinEnterQuantityActivity : AActivity, IFillIcebinEnterQuantityView
    {
        private QuantityButtonClicked _addButtonClicked;
        private QuantityButtonClicked _removeButtonClicked;
        private ResidualQuantityButtonClicked _fillButtonClicked;
        private ResidualQuantityButtonClicked _prepareOnlyButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillIcebinEnterQuantity);

        }
        #endregion

        #region --- IFillIcebinEnterQuantityView impl. ---
        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityProductLabel, value); }
        }

        public string UnitLabelText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityUnitLabel, value); }
        }

        public string BatchLabelText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityBatchLabel, value); }
        }

        public string Product
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityProduct, value); }
        }

        public string Quantity
        {
            get { return FindViewById<EditText>(Resource.Id.FillIcebinEnterQuantityQuantity).Text; }
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityQuantity, value); }
        }

        public string BatchNumber
        {
            get { return FindViewById<EditText>(Resource.Id.FillIcebinEnterQuantityBatchNumber).Text; }
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityBatchNumber, value); }
        }

        public bool RemoveButtonVisible
        {
            set { SetViewVisibility(Resource.Id.FillIcebinEnterQuantityRemove, value); }
        }

        public bool BatchVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.FillIcebinEnterQuantityBatchLabel).Visibility); }
            set { SetViewVisibility(Resource.Id.FillIcebinEnterQuantityBatchLabel, value); }
        }

        public string QtyLabelText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityQtyLabel, value); }
        }

        public string AddButtonText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityAdd, value); }
        }

        public string RemoveButtonText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityRemove, value); }
        }

        public QuantityButtonClicked AddButtonClicked
        {
            get { return _addButtonClicked; }
            set { _addButtonClicked = value; }
        }

        public QuantityButtonClicked RemoveButtonClicked
        {
            get { return _removeButtonClicked; }
            set { _removeButtonClicked = value; }
        }

        public void SetAutoCompleteDataSource(IEnumerable<string> source)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public string ResidualQtyLabelText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityResidualQtyLabel, value); }
        }

        public string ResidualQty
        {
            get { return FindViewById<EditText>(Resource.Id.FillIcebinEnterQuantityResidualQty).Text; }
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityResidualQty, value); }
        }

        public ProductUnit SelectedResidualQtyUnit
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }  // TODO(gen)

        public string PreparationButtonText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityPreparation, value); }
        }

        public ProductUnit SelectedQtyUnit
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }  // TODO(gen)

        public ResidualQuantityButtonClicked FillButtonClicked
        {
            get { return _fillButtonClicked; }
            set { _fillButtonClicked = value; }
        }

        public ResidualQuantityButtonClicked PrepareOnlyButtonClicked
        {
            get { return _prepareOnlyButtonClicked; }
            set { _prepareOnlyButtonClicked = value; }
        }

        public void ClearUnits()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void AddUnit(ProductUnit unit)
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---

        #endregion
    }
}
