/*
 * Shows the pallet cylinder scan screen: a barcode field, container, pallet and quantity texts, a
 * product list in a RecyclerView, and Finish, OK and Resolve buttons. The driving code assigns the
 * three ButtonClicked delegates and sets the texts through write-only properties, and each button
 * click hands its delegate to PerformButtonClicked. The product list adapter exists from
 * construction. InitContainerListColumns and InitContainerListHeader set its columns and headers,
 * and SetItems fills it, replacing the whole list each time.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.ProductList;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IPalletScanCylindersView.
    /// </summary>
    [Activity(Label = "PalletScanCylindersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class PalletScanCylindersActivity : AActivity, IPalletScanCylindersView
    {
        /// <summary>
        /// Delegates assigned through the properties below and read only when a button is clicked,
        /// so they may be set or replaced after OnCreate.
        /// </summary>
        private ButtonClicked _finishButtonClicked;
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _resolveButtonClicked;
        /// <summary>
        /// Created with the activity and attached to the RecyclerView in OnCreate; column setup,
        /// headers and items all go through this one adapter.
        /// </summary>
        private ProductListAdapter productListAdapter = new ProductListAdapter();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before any FindViewById call, since the views below come from
            // it.
            SetContentView(Resource.Layout.PalletScanCylinders);
            Android.Support.V7.Widget.RecyclerView productList = FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.PalletScanCylindersProductList);
            // A RecyclerView shows nothing without a layout manager; the linear one lists the
            // products vertically.
            productList.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(this));
            productList.SetAdapter(productListAdapter);
            FindViewById<Button>(Resource.Id.PalletScanCylindersFinish).Click += PalletScanCylindersFinish_Click;
            FindViewById<Button>(Resource.Id.PalletScanCylindersOk).Click += PalletScanCylindersOk_Click;
            FindViewById<Button>(Resource.Id.PalletScanCylindersResolve).Click += PalletScanCylindersResolve_Click;
        }
        #endregion

        #region --- IPalletScanCylindersView impl. ---
        public ButtonClicked FinishButtonClicked
        {
            get { return _finishButtonClicked; }
            set { _finishButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked ResolveButtonClicked
        {
            get { return _resolveButtonClicked; }
            set { _resolveButtonClicked = value; }
        }

        public String Barcode
        {
            // Read from the field on each call, so it returns what was typed or scanned at that
            // moment, not a stored copy.
            get { return FindViewById<EditText>(Resource.Id.PalletScanCylindersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.PalletScanCylindersBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersBarcodeLabel, value); }
        }

        public String FinishButtonText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersFinish, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersOk, value); }
        }

        public String ContainernumberLabelText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersContainernumberLabel, value); }
        }

        public String ContainernumberText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersContainernumber, value); }
        }

        public String PalletBarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersPalletBarcodeLabel, value); }
        }

        public String PalletBarcodeText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersPalletBarcode, value); }
        }

        public String QtyLabelText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersQtyLabel, value); }
        }

        public String QtyValueLabelText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersQtyValueLabel, value); }
        }

        public String ResolveButtonText
        {
            set { SetTextViewValue(Resource.Id.PalletScanCylindersResolve, value); }
        }

        /// <summary>
        /// Columns come from plc, and the adapter's other options are fixed to a false flag and no
        /// sorting.
        /// </summary>
        public void InitContainerListColumns(ProductListConfig plc, bool largeScreen)
        {
            productListAdapter.Init(plc, false, (int)SortType.None);
        }

        public void InitContainerListHeader(ProductListColumnType type, String headerText)
        {
            productListAdapter.SetHeaderTitle(type, headerText);
        }

        /// <summary>
        /// Clears the shown rows and adds each item in list order, so an empty list leaves the
        /// screen list empty; a null list throws in the foreach.
        /// </summary>
        public void SetItems(List<IProductItem> items)
        {
            productListAdapter.ClearDisplayedData();
            foreach (IProductItem item in items)
            {
                productListAdapter.AddProductItem(item);
            }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each handler hands the delegate current at click time to PerformButtonClicked.
        /// </summary>
        private void PalletScanCylindersFinish_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_finishButtonClicked);
        }

        private void PalletScanCylindersOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void PalletScanCylindersResolve_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_resolveButtonClicked);
        }
        #endregion
    }
}
