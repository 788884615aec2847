/*
 * Product-list contract: columns and display options are set in one call, then SetHandler
 * registers the column-click and item-checked callbacks through which the list reports back to the
 * caller.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.View.Basic
{
    public delegate void ProductListColumnClick(string selectedMaterialNumber);
    /// <summary>
    /// Passes the item together with its new checked state, so one handler covers both checking and
    /// unchecking.
    /// </summary>
    public delegate void ProductListItemChecked(IProductItem item, bool itemChecked);

    public interface IProductListView
    {
        void InitProductListColumns(List<ProductListColumn> columns, bool showInfo, bool largeIcons, bool showIcons, 
            int sortType, int extraloadType, bool boldText, bool checkboxes);
        void SetHandler(ProductListColumnClick columnClick, ProductListItemChecked itemChecked);
        void SetListHeader(ProductListColumnType type, String header);
        Boolean CheckItem(IProductItem item);
    }
}
