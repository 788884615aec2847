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
    /// The screen of ISortScanContainersView.
    /// </summary>
    [Activity(Label = "SortScanContainersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortScanContainersActivity : AActivity, ISortScanContainersView
    {
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _movementButtonClicked;
        private ButtonClicked _palletizeButtonClicked;
        private ProductListAdapter productListAdapter = new ProductListAdapter();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortScanContainers);
            Android.Support.V7.Widget.RecyclerView productList = FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.SortScanContainersProductList);
            productList.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(this));
            productList.SetAdapter(productListAdapter);
            FindViewById<Button>(Resource.Id.SortScanContainersOk).Click += SortScanContainersOk_Click;
            FindViewById<Button>(Resource.Id.SortScanContainersMovement).Click += SortScanContainersMovement_Click;
            FindViewById<Button>(Resource.Id.SortScanContainersPalletize).Click += SortScanContainersPalletize_Click;
        }
        #endregion

        #region --- ISortScanContainersView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked MovementButtonClicked
        {
            get { return _movementButtonClicked; }
            set { _movementButtonClicked = value; }
        }

        public ButtonClicked PalletizeButtonClicked
        {
            get { return _palletizeButtonClicked; }
            set { _palletizeButtonClicked = value; }
        }

        public String Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.SortScanContainersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.SortScanContainersBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersBarcodeLabel, value); }
        }

        public String MovementButtonText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersMovement, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersOk, value); }
        }

        public Boolean PalletizeButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.SortScanContainersPalletize, value); }
        }

        public String PalletizeButtonText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersPalletize, value); }
        }

        public void SetItems(List<IProductItem> items)
        {
            productListAdapter.ClearDisplayedData();
            foreach (IProductItem item in items)
            {
                productListAdapter.AddProductItem(item);
            }
        }

        public void InitProductListColumns(List<ProductListColumn> columns, bool showInfo, bool largeIcons, bool showIcons,
            int sortType, int extraloadType, bool boldText, bool checkboxes)
        {
            productListAdapter.Init(columns, showIcons, checkboxes, sortType);
        }

        public void SetHandler(ProductListColumnClick columnClick, ProductListItemChecked itemChecked)
        {
            productListAdapter.SetHandler(columnClick, itemChecked);
        }

        public void SetListHeader(ProductListColumnType type, String header)
        {
            productListAdapter.SetHeaderTitle(type, header);
        }

        public Boolean CheckItem(IProductItem item)
        {
            return productListAdapter.CheckItem(item);
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortScanContainersOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void SortScanContainersMovement_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_movementButtonClicked);
        }

        private void SortScanContainersPalletize_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_palletizeButtonClicked);
        }
        #endregion
    }
}
