/*
 * Shows a form for entering a quantity and, optionally, a batch number for one product. The
 * presenter sets the captions and the product text, decides whether the remove button and the
 * batch fields are visible, and may offer batch numbers as suggestions through
 * SetAutoCompleteDataSource. Pressing add or remove reads both fields at that moment and hands
 * them as unparsed strings to the matching QuantityButtonClicked delegate through
 * PerformButtonClicked.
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
    /// The screen of IGlEnterQuantityView.
    /// </summary>
    [Activity(Label = "GlEnterQuantityActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class GlEnterQuantityActivity : AActivity, IGlEnterQuantityView
    {
        /// <summary>
        /// Actions for the two buttons; while one is null, a click on its button does nothing.
        /// </summary>
        private QuantityButtonClicked _addButtonClicked;
        private QuantityButtonClicked _removeButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GlEnterQuantity);
            FindViewById<Button>(Resource.Id.GlEnterQuantityAdd).Click += GlEnterQuantityAdd_Click;
            FindViewById<Button>(Resource.Id.GlEnterQuantityRemove).Click += GlEnterQuantityRemove_Click;
        }
        #endregion

        #region --- IGlEnterQuantityView impl. ---
        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityProductLabel, value); }
        }

        public string UnitLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityUnitLabel, value); }
        }

        public string BatchLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityBatchLabel, value); }
        }

        public string Product
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityProduct, value); }
        }

        public string Quantity
        {
            get { return FindViewById<EditText>(Resource.Id.GlEnterQuantityQuantity).Text; }
            set { SetTextViewValue(Resource.Id.GlEnterQuantityQuantity, value); }
        }

        public string BatchNumber
        {
            get { return FindViewById<EditText>(Resource.Id.GlEnterQuantityBatchNumber).Text; }
            set { SetTextViewValue(Resource.Id.GlEnterQuantityBatchNumber, value); }
        }

        public bool RemoveButtonVisible
        {
            set { SetViewVisibility(Resource.Id.GlEnterQuantityRemove, value); }
        }

        public bool BatchVisible
        {
            // Reports the batch number field only, because the setter switches its label in step
            // with it.
            get { return GetVisibility(FindViewById(Resource.Id.GlEnterQuantityBatchNumber).Visibility); }
            set
            {
                // Field and label are toggled together so a caption never shows without its field.
                SetViewVisibility(Resource.Id.GlEnterQuantityBatchNumber, value);
                SetViewVisibility(Resource.Id.GlEnterQuantityBatchLabel, value);
            }
        }

        public string QtyLabelText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityQtyLabel, value); }
        }

        public string AddButtonText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityAdd, value); }
        }

        public string RemoveButtonText
        {
            set { SetTextViewValue(Resource.Id.GlEnterQuantityRemove, value); }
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
            // The adapter is built and assigned on the UI thread, as Android requires for views,
            // so callers may use this from another thread. The source is then enumerated when the
            // posted action runs, which may be after this method returns.
            RunOnUiThread(() =>
            {
                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.SimpleSpinnerDropDownItem);
                foreach (string batchNumber in source)
                {
                    adapter.Add(batchNumber);
                }
                // Each call replaces the previous adapter, so suggestions are swapped, not added
                // to. The batch field must be an AutoCompleteTextView for this lookup, and the
                // EditText reads above still work because that class derives from EditText.
                FindViewById<AutoCompleteTextView>(Resource.Id.GlEnterQuantityBatchNumber).Adapter = adapter;
            });
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Add and remove hand the entered quantity and batch number to their handler.
        /// </summary>
        private void GlEnterQuantityAdd_Click(object sender, EventArgs e)
        {
            // The delegate is copied once, so the one checked for null is the same one the lambda
            // later calls, even if the property is reassigned in between.
            QuantityButtonClicked addButtonClicked = _addButtonClicked;
            if (addButtonClicked == null)
            {
                return;
            }
            // Values are captured now, at the click: with "5" and "B1" typed, the action receives
            // ("5", "B1") as text.
            string quantity = Quantity;
            string batchNumber = BatchNumber;
            PerformButtonClicked(() => addButtonClicked(quantity, batchNumber));
        }

        private void GlEnterQuantityRemove_Click(object sender, EventArgs e)
        {
            QuantityButtonClicked removeButtonClicked = _removeButtonClicked;
            if (removeButtonClicked == null)
            {
                return;
            }
            // Uses the same capture as add, so both buttons pass identical arguments and differ
            // only in the delegate.
            string quantity = Quantity;
            string batchNumber = BatchNumber;
            PerformButtonClicked(() => removeButtonClicked(quantity, batchNumber));
        }
        #endregion
    }
}
