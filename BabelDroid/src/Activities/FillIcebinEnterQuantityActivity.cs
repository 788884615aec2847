/*
 * Android screen for entering an ice bin filling: a quantity with unit, a batch number with
 * suggestions, and a residual quantity with unit. The controller fills the two unit spinners
 * through ClearUnits and AddUnit. These keep _units in the same order as the spinner items, so a
 * spinner position maps back to a ProductUnit. Each button click reads the current field values
 * and hands them to handlers: add calls AddButtonClicked and then FillButtonClicked, remove calls
 * RemoveButtonClicked, and preparation calls PrepareOnlyButtonClicked.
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
    /// The screen of IFillIcebinEnterQuantityView.
    /// </summary>
    [Activity(Label = "FillIcebinEnterQuantityActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillIcebinEnterQuantityActivity : AActivity, IFillIcebinEnterQuantityView
    {
        private QuantityButtonClicked _addButtonClicked;
        private QuantityButtonClicked _removeButtonClicked;
        private ResidualQuantityButtonClicked _fillButtonClicked;
        private ResidualQuantityButtonClicked _prepareOnlyButtonClicked;
        /// <summary>
        /// Units in the order they were added. Index i here is item i in both unit spinners; only
        /// ClearUnits and AddUnit change the list, and both keep that order.
        /// </summary>
        private List<ProductUnit> _units = new List<ProductUnit>();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillIcebinEnterQuantity);
            // The add button completes the filling, the preparation button only prepares it.
            FindViewById<Button>(Resource.Id.FillIcebinEnterQuantityAdd).Click += FillIcebinEnterQuantityAdd_Click;
            FindViewById<Button>(Resource.Id.FillIcebinEnterQuantityRemove).Click += FillIcebinEnterQuantityRemove_Click;
            FindViewById<Button>(Resource.Id.FillIcebinEnterQuantityPreparation).Click += FillIcebinEnterQuantityPreparation_Click;
            // Both unit spinners start empty, matching the empty _units list.
            ClearSpinnerStringSelection(Resource.Id.FillIcebinEnterQuantityQtyUnit);
            ClearSpinnerStringSelection(Resource.Id.FillIcebinEnterQuantityResidualQtyUnit);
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
            // The getter looks only at the batch field, while the setter shows or hides the field
            // and its label together.
            get { return GetVisibility(FindViewById(Resource.Id.FillIcebinEnterQuantityBatchNumber).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.FillIcebinEnterQuantityBatchNumber, value);
                SetViewVisibility(Resource.Id.FillIcebinEnterQuantityBatchLabel, value);
            }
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

        /// <summary>
        /// The given batch numbers are offered while the batch number is typed.
        /// </summary>
        public void SetAutoCompleteDataSource(IEnumerable<string> source)
        {
            RunOnUiThread(() =>
            {
                // The adapter is built inside the callback, so source is enumerated when the
                // callback runs, which is later if this is called off the UI thread.
                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.SimpleSpinnerDropDownItem);
                foreach (string batchNumber in source)
                {
                    adapter.Add(batchNumber);
                }
                // BatchNumber reads this same AutoCompleteTextView as an EditText. Setting a new
                // adapter replaces the suggestions offered before.
                FindViewById<AutoCompleteTextView>(Resource.Id.FillIcebinEnterQuantityBatchNumber).Adapter = adapter;
            });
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
            get { return GetSelectedUnit(Resource.Id.FillIcebinEnterQuantityResidualQtyUnit); }
            set { SelectUnit(Resource.Id.FillIcebinEnterQuantityResidualQtyUnit, value); }
        }

        public string PreparationButtonText
        {
            set { SetTextViewValue(Resource.Id.FillIcebinEnterQuantityPreparation, value); }
        }

        public ProductUnit SelectedQtyUnit
        {
            get { return GetSelectedUnit(Resource.Id.FillIcebinEnterQuantityQtyUnit); }
            set { SelectUnit(Resource.Id.FillIcebinEnterQuantityQtyUnit, value); }
        }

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

        /// <summary>
        /// The unit list serves both quantities: each has a spinner with the same units.
        /// </summary>
        public void ClearUnits()
        {
            _units.Clear();
            // The list and both spinners are cleared together; clearing only one would shift every
            // position used by GetSelectedUnit and SelectUnit.
            ClearSpinnerStringSelection(Resource.Id.FillIcebinEnterQuantityQtyUnit);
            ClearSpinnerStringSelection(Resource.Id.FillIcebinEnterQuantityResidualQtyUnit);
        }

        public void AddUnit(ProductUnit unit)
        {
            _units.Add(unit);
            // Both spinners get the same text from ToString, so they show the same units in the
            // same order as _units.
            AddSpinnerStringSelectionItem(Resource.Id.FillIcebinEnterQuantityQtyUnit, unit.ToString());
            AddSpinnerStringSelectionItem(Resource.Id.FillIcebinEnterQuantityResidualQtyUnit, unit.ToString());
        }
        #endregion

        #region --- units ---
        private ProductUnit GetSelectedUnit(int spinnerId)
        {
            // SelectedItemPosition is -1 when nothing is selected, which gives null. Example: with
            // two units added, position 1 returns the second one added.
            int position = FindViewById<Spinner>(spinnerId).SelectedItemPosition;
            return position >= 0 && position < _units.Count ? _units[position] : null;
        }

        private void SelectUnit(int spinnerId, ProductUnit unit)
        {
            // IndexOf finds the unit by equality; a unit not in the list leaves the spinner
            // selection as it is.
            int position = _units.IndexOf(unit);
            if (position >= 0)
            {
                // The index found now is captured by the callback, even if it runs later on the UI
                // thread.
                RunOnUiThread(() => FindViewById<Spinner>(spinnerId).SetSelection(position));
            }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Hands the entered quantity with the batch number (AddButtonClicked) and with the
        /// residual quantity (FillButtonClicked) to the handlers the action set.
        /// </summary>
        private void FillIcebinEnterQuantityAdd_Click(object sender, EventArgs e)
        {
            // Delegates and field values are read at the click, before PerformButtonClicked, so
            // the handlers get the texts as they were when the button was pressed.
            QuantityButtonClicked addButtonClicked = _addButtonClicked;
            ResidualQuantityButtonClicked fillButtonClicked = _fillButtonClicked;
            string quantity = Quantity;
            string batchNumber = BatchNumber;
            string residualQty = ResidualQty;
            // Either handler may be unassigned. When both are set, the add handler runs first and
            // then the fill handler, both with the same quantity.
            PerformButtonClicked(() =>
            {
                if (addButtonClicked != null)
                {
                    addButtonClicked(quantity, batchNumber);
                }
                if (fillButtonClicked != null)
                {
                    fillButtonClicked(quantity, residualQty);
                }
            });
        }

        private void FillIcebinEnterQuantityRemove_Click(object sender, EventArgs e)
        {
            QuantityButtonClicked removeButtonClicked = _removeButtonClicked;
            // With no remove handler, the click does nothing and the fields are not read.
            if (removeButtonClicked == null)
            {
                return;
            }
            string quantity = Quantity;
            string batchNumber = BatchNumber;
            PerformButtonClicked(() => removeButtonClicked(quantity, batchNumber));
        }

        private void FillIcebinEnterQuantityPreparation_Click(object sender, EventArgs e)
        {
            // With no preparation handler, the click does nothing and the fields are not read.
            ResidualQuantityButtonClicked prepareOnlyButtonClicked = _prepareOnlyButtonClicked;
            if (prepareOnlyButtonClicked == null)
            {
                return;
            }
            string quantity = Quantity;
            string residualQty = ResidualQty;
            PerformButtonClicked(() => prepareOnlyButtonClicked(quantity, residualQty));
        }
        #endregion
    }
}
