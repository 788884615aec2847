using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.ProductList;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Base of the activities that show a product list in a RecyclerView; the list is kept by a
    /// ProductListAdapter that InitAdapter binds to the RecyclerView of the layout.
    /// </summary>
    public abstract class AProductListActivity : AActivity, IProductListView
    {
        protected ProductListAdapter productListAdapter = new ProductListAdapter();

        /// <summary>
        /// Binds the product list to the RecyclerView; call after SetContentView.
        /// </summary>
        protected void InitAdapter(int recyclerViewId)
        {
            RecyclerView productList = FindViewById<RecyclerView>(recyclerViewId);
            productList.SetLayoutManager(new LinearLayoutManager(this));
            productList.SetAdapter(productListAdapter);
        }

        /// <summary>
        /// Shows the given items instead of the ones shown so far.
        /// </summary>
        public void SetItems(List<IProductItem> items)
        {
            productListAdapter.ClearDisplayedData();
            foreach (IProductItem item in items)
            {
                productListAdapter.AddProductItem(item);
            }
        }

        #region IProductListView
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
    }
}
