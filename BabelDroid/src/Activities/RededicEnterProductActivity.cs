/*
 * Shows a screen for entering a new product number, with OK and Cancel buttons and a description
 * label. Besides the two ButtonClicked delegates, the driving code may assign NewProductChanged.
 * Each text change of the product field then passes the current number to it and shows the
 * returned description. Clicks and description lookups all go through PerformButtonClicked.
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
    /// The screen of IRededicEnterProductView.
    /// </summary>
    [Activity(Label = "RededicEnterProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class RededicEnterProductActivity : AActivity, IRededicEnterProductView
    {
        private ButtonClicked _cancelButtonClicked;
        /// <summary>
        /// Lookup from a product number to a description; while it is null, edits leave the label
        /// untouched.
        /// </summary>
        private ProductNumberChanged _newProductChanged;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RededicEnterProduct);
            FindViewById<Button>(Resource.Id.RededicEnterProductCancel).Click += RededicEnterProductCancel_Click;
            FindViewById<Button>(Resource.Id.RededicEnterProductOk).Click += RededicEnterProductOk_Click;
            // TextChanged fires on every edit, so the description follows each keystroke or scan.
            FindViewById<EditText>(Resource.Id.RededicEnterProductNewProduct).TextChanged += RededicEnterProductNewProduct_TextChanged;
        }
        #endregion

        #region --- IRededicEnterProductView impl. ---
        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public ProductNumberChanged NewProductChanged
        {
            get { return _newProductChanged; }
            set { _newProductChanged = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.RededicEnterProductCancel, value); }
        }

        public String NewProduct
        {
            get { return FindViewById<EditText>(Resource.Id.RededicEnterProductNewProduct).Text; }
            set { SetTextViewValue(Resource.Id.RededicEnterProductNewProduct, value); }
        }

        public String NewProductLabelText
        {
            set { SetTextViewValue(Resource.Id.RededicEnterProductNewProductLabel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.RededicEnterProductOk, value); }
        }

        /// <summary>
        /// Also set from the text change handler with the description returned for the typed
        /// number.
        /// </summary>
        public String ProductDescritpionLabel
        {
            set { SetTextViewValue(Resource.Id.RededicEnterProductProductDescritpionLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void RededicEnterProductCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void RededicEnterProductOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        /// <summary>
        /// NewProductChanged is optional: when the action set it, every change of the product
        /// number shows the description it returns.
        /// </summary>
        private void RededicEnterProductNewProduct_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Copied to a local so the null check and the call use the same delegate even if the
            // property is reassigned in between.
            ProductNumberChanged newProductChanged = _newProductChanged;
            if (newProductChanged == null)
            {
                return;
            }
            // The number is read once here and the lambda captures this value, so the lookup uses
            // the text as it was at this change; typing 1 then 2 gives two lookups, for 1 and then
            // 12.
            string productNumber = FindViewById<EditText>(Resource.Id.RededicEnterProductNewProduct).Text;
            // The lookup and the label update run together inside PerformButtonClicked, the same
            // path the button clicks take.
            PerformButtonClicked(() => ProductDescritpionLabel = newProductChanged(productNumber));
        }
        #endregion
    }
}
