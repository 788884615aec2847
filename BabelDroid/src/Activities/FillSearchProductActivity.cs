/*
 * Lists products in a spinner for IFillSearchProductView and reports the chosen product number
 * when asked. ClearProducts and AddProduct keep _productNumbers and the spinner items in the same
 * order, so the spinner's selected position indexes the list. The OK button forwards to the
 * presenter's delegate.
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
    /// The screen of IFillSearchProductView.
    /// </summary>
    [Activity(Label = "FillSearchProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillSearchProductActivity : AActivity, IFillSearchProductView
    {
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Holds only the numbers, while the spinner shows number and description together; index i
        /// here matches spinner item i.
        /// </summary>
        private List<string> _productNumbers = new List<string>();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillSearchProduct);
            FindViewById<Button>(Resource.Id.FillSearchProductOk).Click += FillSearchProductOk_Click;
            // Starts the spinner empty so its positions line up with the empty list.
            ClearSpinnerStringSelection(Resource.Id.FillSearchProductProductNumber);
        }
        #endregion

        #region --- IFillSearchProductView impl. ---
        public string ProductNoColumnTitle
        {
            set { SetTextViewValue(Resource.Id.FillSearchProductProductNoColumnTitle, value); }
        }

        public string DescriptionColumnTitle
        {
            set { SetTextViewValue(Resource.Id.FillSearchProductDescriptionColumnTitle, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.FillSearchProductOk, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string ProductNumber
        {
            get
            {
                // A position of -1 (nothing selected) or one past the end of the list yields
                // string.Empty instead of an exception. After AddProduct("A1", "Bolt") and
                // AddProduct("B2", "Nut") with the second item chosen, position is 1 and "B2" is
                // returned, not "B2 - Nut".
                int position = FindViewById<Spinner>(Resource.Id.FillSearchProductProductNumber).SelectedItemPosition;
                return position >= 0 && position < _productNumbers.Count ? _productNumbers[position] : string.Empty;
            }
        }

        public void ClearProducts()
        {
            _productNumbers.Clear();
            ClearSpinnerStringSelection(Resource.Id.FillSearchProductProductNumber);
        }

        /// <summary>
        /// Each product is listed as "number - description".
        /// </summary>
        public void AddProduct(string matNr, string description)
        {
            // Appending to the list and the spinner together keeps the new product's list index
            // equal to its spinner position.
            _productNumbers.Add(matNr);
            AddSpinnerStringSelectionItem(Resource.Id.FillSearchProductProductNumber, matNr + " - " + description);
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillSearchProductOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
