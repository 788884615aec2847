/*
 * An Android screen where the user types a product number. Each edit of that number calls the
 * ProductNumberChanged action, and the string it returns is written to the description label. OK
 * and Enter both pass the typed number to the ChangeEmptyProductClicked action. Both actions are
 * set from outside through their properties, and either event does nothing while its action is
 * null. Storage locations are kept only in a private list and never reach a view, so
 * InitStorageLocations simply reports whether that list is empty.
 */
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
    /// The screen of ISortChangeEmptyProductView.
    /// </summary>
    [Activity(Label = "SortChangeEmptyProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortChangeEmptyProductActivity : AActivity, ISortChangeEmptyProductView
    {
        /// <summary>
        /// Set by the code driving this screen; while it is null, OK and Enter do nothing.
        /// </summary>
        private ProductNumberEntered _changeEmptyProductClicked;
        /// <summary>
        /// While null, typing in the product number field leaves the description label unchanged.
        /// </summary>
        private ProductNumberChanged _productNumberChanged;
        /// <summary>
        /// The storage locations the sort screens share (ISortView); this screen offers none, so
        /// the list is kept but not shown.
        /// </summary>
        private List<ComboBoxItem> _storageLocations = new List<ComboBoxItem>();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be loaded before the FindViewById calls below, because they look up
            // views inside it.
            SetContentView(Resource.Layout.SortChangeEmptyProduct);
            FindViewById<Button>(Resource.Id.SortChangeEmptyProductOK).Click += SortChangeEmptyProductOK_Click;
            FindViewById<EditText>(Resource.Id.SortChangeEmptyProductProductNumber).TextChanged += SortChangeEmptyProductProductNumber_TextChanged;
        }
        #endregion

        #region --- ISortChangeEmptyProductView impl. ---
        public String OKButtonText
        {
            set { SetTextViewValue(Resource.Id.SortChangeEmptyProductOK, value); }
        }

        public Boolean InitStorageLocations
        {
            // True until AddStorageLocation adds an item, and true again after
            // ResetStorageLocations clears the list.
            get { return _storageLocations.Count == 0; }
        }

        /// <summary>
        /// Enter does what OK does: the entered product is taken.
        /// </summary>
        public void PressEnter()
        {
            ChangeEmptyProduct();
        }

        public void AddStorageLocation(ComboBoxItem newStoreLoc)
        {
            _storageLocations.Add(newStoreLoc);
        }

        public void ResetStorageLocations()
        {
            _storageLocations.Clear();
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
            // Read from the EditText on every call; nothing is cached, so the value is whatever is
            // in the field right now.
            get { return FindViewById<EditText>(Resource.Id.SortChangeEmptyProductProductNumber).Text; }
            set { SetTextViewValue(Resource.Id.SortChangeEmptyProductProductNumber, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortChangeEmptyProductOK_Click(object sender, EventArgs e)
        {
            ChangeEmptyProduct();
        }

        /// <summary>
        /// Hands the entered product number to the action.
        /// </summary>
        private void ChangeEmptyProduct()
        {
            // Copying the field into a local means the lambda calls the action that was set at
            // click time, even if the property is replaced before the lambda runs.
            ProductNumberEntered changeEmptyProductClicked = _changeEmptyProductClicked;
            if (changeEmptyProductClicked == null)
            {
                return;
            }
            // The number is read here, before the lambda is built, so the action receives the text
            // as it was at the moment of the click.
            string productNumber = ProductNumber;
            PerformButtonClicked(() => changeEmptyProductClicked(productNumber));
        }

        /// <summary>
        /// Every change of the product number shows the description the action returns for it.
        /// </summary>
        private void SortChangeEmptyProductProductNumber_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Same local copy as in ChangeEmptyProduct, so a later change to the property does not
            // affect this call.
            ProductNumberChanged productNumberChanged = _productNumberChanged;
            if (productNumberChanged == null)
            {
                return;
            }
            string productNumber = ProductNumber;
            // The action's return value becomes the label text. For example, typing "4711" calls
            // the action with "4711" and shows whatever string it returns.
            PerformButtonClicked(() => ProductDescriptionLabelText = productNumberChanged(productNumber));
        }
        #endregion
    }
}
