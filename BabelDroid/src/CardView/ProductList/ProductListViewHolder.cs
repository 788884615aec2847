/*
 * Row holder for product lists. On each bind it decides, per column, whether the label and value
 * show, based on the column setting, whether the item's details are expanded and whether the value
 * is empty. It also sets a colour marker and a text colour that depend on the item's Modified flag
 * and DisplayType. Taps on the row, taps on the material-number button and checkbox changes are
 * forwarded with the holder's current layout position. The bind clears item.Modified at the end,
 * so a modified item keeps its status colours only until it is bound again.
 */
using System;
using System.Collections.Generic;

using Android.Views;

using Vallalor.Babel.BO;
using Vallalor.Babel.Droid.BabelR;
using Android.Widget;
using Android.Support.V7.Widget;

namespace Vallalor.Babel.Droid.CardView.ProductList
{
    class ProductListViewHolder : RecyclerView.ViewHolder
    {
        public ProductListViewHolder(Android.Views.View itemView, Action<int> itemClickListener, Action<int, CompoundButton.CheckedChangeEventArgs> checkBoxListener, Action<int> materialButtonListener) : base(itemView)
        {
            itemView.Click += (sender, e) => itemClickListener(LayoutPosition);

            CheckBox checkBoxSelected = itemView.FindViewById<CheckBox>(Resource.Id.productlist_item_checkbox_selection);
            // CheckedChange also fires when SetProductItem changes Checked during a bind, so the
            // listener hears bind-time changes as well as user taps.
            checkBoxSelected.CheckedChange += (sender, e) => checkBoxListener(LayoutPosition, e);

            Button materialButton = itemView.FindViewById<Button>(Resource.Id.productlist_recycler_view_item_material_number_button);
            materialButton.Click += (sender, e) => materialButtonListener(LayoutPosition);
        }

        /// <summary>
        /// checkedPosition marks a single checked row. The checkbox is ticked only when it equals
        /// this holder's LayoutPosition, so at most one row shows as checked.
        /// </summary>
        public void SetProductItem(IProductItem item, Dictionary<ProductListColumnType, ViewStates> columnVisibility, Dictionary<ProductListColumnType, string> columnHeader, ViewStates iconVisibility, ViewStates checkboxVisibility, int checkedPosition, bool showMaterialButton)
        {
            SetColorMarker(item, iconVisibility);

            CheckBox checkBoxSelected = ItemView.FindViewById<CheckBox>(Resource.Id.productlist_item_checkbox_selection);
            checkBoxSelected.Visibility = checkboxVisibility;
            checkBoxSelected.Checked = checkedPosition.Equals(LayoutPosition);

            ImageView imageViewDetailsDisplayed = ItemView.FindViewById<ImageView>(Resource.Id.productlist_item_details_visible);
            imageViewDetailsDisplayed.SetImageResource(item.DetailsDisplayed ? Resource.Drawable.ic_expand_less : Resource.Drawable.ic_keyboard_arrow_down);

            // Loops over the keys of columnVisibility, so only columns the caller put there are
            // updated. columnHeader must hold the same keys or its indexer throws.
            foreach (ProductListColumnType type in columnVisibility.Keys)
            {
                TextView textViewLabel = GetTextViewLabel(type);
                TextView textViewValue = GetTextViewValue(type);
                string itemValue = GetItemValue(type, item);

                // An empty value always hides the column. If not, expanded details show it. If
                // neither applies, the column setting decides. Example: Volume "" with details
                // expanded stays Gone, and Volume "2" collapsed with its column set to Gone also
                // stays Gone.
                ViewStates visibility = string.IsNullOrEmpty(itemValue) ? ViewStates.Gone : item.DetailsDisplayed ? ViewStates.Visible : columnVisibility[type];

                // Description has no label view, so GetTextViewLabel returns null for it and only
                // its value is set.
                if (textViewLabel != null)
                {
                    textViewLabel.Visibility = visibility;
                    textViewLabel.Text = columnHeader[type];
                    SetTextColor(item, textViewLabel);
                }

                if (textViewValue != null)
                {
                    textViewValue.Visibility = visibility;
                    textViewValue.Text = itemValue;
                    SetTextColor(item, textViewValue);
                }
            }

            Button materialNumberButton = ItemView.FindViewById<Button>(Resource.Id.productlist_recycler_view_item_material_number_button);
            materialNumberButton.Text = item.DisplayedMaterialNumber;
            // The material number shows when details are expanded or its column is Visible. It
            // shows as the button if showMaterialButton is set and as plain text if not, never
            // both. This overrides the visibility the loop gave the MaterialNumber value view.
            // Example: details collapsed, column Visible and showMaterialButton false give text
            // Visible and button Gone. columnVisibility must contain a MaterialNumber key.
            bool showMaterialNumberWithoutButton = item.DetailsDisplayed || columnVisibility[ProductListColumnType.MaterialNumber].Equals(ViewStates.Visible);
            materialNumberButton.Visibility = showMaterialButton && showMaterialNumberWithoutButton ? ViewStates.Visible : ViewStates.Gone;
            GetTextViewValue(ProductListColumnType.MaterialNumber).Visibility = !showMaterialButton && showMaterialNumberWithoutButton ? ViewStates.Visible : ViewStates.Gone;

            // Cleared after the colours were chosen, so the next bind of this item uses the
            // default marker and text colour unless Modified is set again.
            item.Modified = false;
        }

        /// <summary>
        /// Returns null for Description and for any column type not listed here, and the caller
        /// skips null.
        /// </summary>
        private TextView GetTextViewLabel(ProductListColumnType type)
        {
            switch (type)
            {
                case ProductListColumnType.ActualQuantity: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_quantity_actual_label);
                case ProductListColumnType.Description: return null;
                case ProductListColumnType.ItemType: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_item_type_label);
                case ProductListColumnType.MaterialNumber: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_material_number_label);
                case ProductListColumnType.OrderedQuantity: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_quantity_ordered_label);
                case ProductListColumnType.SalesOrder: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_sales_order_label);
                case ProductListColumnType.SalesOrderItem: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_sales_order_item_label);
                case ProductListColumnType.SalesUnit: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_sales_unit_label);
                case ProductListColumnType.Status: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_status_label);
                case ProductListColumnType.StockType: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_stock_type_label);
                case ProductListColumnType.StorageLocation: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_storage_location_label);
                case ProductListColumnType.Volume: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_volume_label);
                case ProductListColumnType.VolumeUnit: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_volume_unit_label);
                default: return null;
            }
        }

        /// <summary>
        /// Every listed column has a value view. Unlisted types give null.
        /// </summary>
        private TextView GetTextViewValue(ProductListColumnType type)
        {
            switch (type)
            {
                case ProductListColumnType.ActualQuantity: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_quantity_actual);
                case ProductListColumnType.Description: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_description);
                case ProductListColumnType.ItemType: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_item_type);
                case ProductListColumnType.MaterialNumber: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_material_number);
                case ProductListColumnType.OrderedQuantity: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_quantity_ordered);
                case ProductListColumnType.SalesOrder: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_sales_order);
                case ProductListColumnType.SalesOrderItem: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_sales_order_item);
                case ProductListColumnType.SalesUnit: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_sales_unit);
                case ProductListColumnType.Status: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_status);
                case ProductListColumnType.StockType: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_stock_type);
                case ProductListColumnType.StorageLocation: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_storage_location);
                case ProductListColumnType.Volume: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_volume);
                case ProductListColumnType.VolumeUnit: return ItemView.FindViewById<TextView>(Resource.Id.productlist_item_volume_unit);
                default: return null;
            }
        }

        /// <summary>
        /// Quantities are formatted with ToString, so a zero quantity gives "0". That is not empty,
        /// so the column stays visible.
        /// </summary>
        private string GetItemValue(ProductListColumnType type, IProductItem item)
        {
            switch (type)
            {
                case ProductListColumnType.ActualQuantity: return item.DisplayedQuantityActual.ToString();
                case ProductListColumnType.Description: return item.DisplayedDescription;
                case ProductListColumnType.ItemType: return item.DisplayedItemType;
                case ProductListColumnType.MaterialNumber: return item.DisplayedMaterialNumber;
                case ProductListColumnType.OrderedQuantity: return item.DisplayedQuantityOrdered.ToString();
                case ProductListColumnType.SalesOrder: return item.DisplayedSalesOrder;
                case ProductListColumnType.SalesOrderItem: return item.DisplayedSalesOrderItem;
                case ProductListColumnType.SalesUnit: return item.DisplayedSalesUnit;
                case ProductListColumnType.Status: return item.DisplayedStatus;
                case ProductListColumnType.StockType: return item.DisplayedStockType;
                case ProductListColumnType.StorageLocation: return item.DisplayedStorageLocation;
                case ProductListColumnType.Volume: return item.DisplayedVolume;
                case ProductListColumnType.VolumeUnit: return item.DisplayedVolumeUnit;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Unmodified items get gray or light blue depending on IsCustomerOwned. Modified items get
        /// a status colour chosen by DisplayType. A hidden marker keeps whatever image it had
        /// before.
        /// </summary>
        private void SetColorMarker(IProductItem item, ViewStates visibility)
        {
            ImageView imageView = ItemView.FindViewById<ImageView>(Resource.Id.productlist_item_color_marker);
            imageView.Visibility = visibility;
            if (visibility.Equals(ViewStates.Visible))
            {
                // -1 means no drawable was chosen, for example for a DisplayType with no case
                // below. The check at the end then leaves the previous image in place.
                int colorMarkerResource = -1;

                if (item.Modified)
                {
                    switch (item.DisplayType)
                    {
                        // set color marker based on modified item and display type
                        case DisplayType.All: colorMarkerResource = GetColorMarkerId(item.DisplayedQuantityActual, item.DisplayedQuantityOrdered, item.IsCustomerOwned); break;
                        // The CustomerOwned display uses the same gray and light blue as
                        // unmodified items.
                        case DisplayType.CustomerOwned: if (item.IsCustomerOwned) { colorMarkerResource = Resource.Drawable.ic_circle_gray; } else { colorMarkerResource = Resource.Drawable.ic_circle_lightblue; } break;
                        // Errors has no quantities, so success is mapped to actual == ordered (1,1)
                        // and error to actual 0 (0,1).
                        case DisplayType.Errors: if (!item.IsError) { colorMarkerResource = GetColorMarkerId(1, 1, item.IsCustomerOwned); } else { colorMarkerResource = GetColorMarkerId(0, 1, item.IsCustomerOwned); } break;
                    }
                }
                else
                {
                    // set default color marker
                    if (item.IsCustomerOwned) { colorMarkerResource = Resource.Drawable.ic_circle_gray; } else { colorMarkerResource = Resource.Drawable.ic_circle_lightblue; }
                }

                if (colorMarkerResource > 0) { imageView.SetImageResource(colorMarkerResource); }
            }
        }

        /// <summary>
        /// The conditions are tested in order, so actual 0 wins over equality: ordered 0 with
        /// actual 0 gives dark gray or dark blue, not green or teal. Example for a customer-owned
        /// item: actual 3 and ordered 5 give orange; actual 6 and ordered 5 give blue.
        /// </summary>
        private int GetColorMarkerId(decimal actual, decimal ordered, bool isCustomerOwned)
        {
            if (isCustomerOwned)
            {
                if (actual == 0) { return Resource.Drawable.ic_circle_darkgray; }
                if (actual == ordered) { return Resource.Drawable.ic_circle_green; }
                if (actual < ordered) { return Resource.Drawable.ic_circle_orange; }
                if (actual > ordered) { return Resource.Drawable.ic_circle_blue; }
            }
            else
            {
                if (actual == 0) { return Resource.Drawable.ic_circle_darkblue; }
                if (actual == ordered) { return Resource.Drawable.ic_circle_teal; }
                if (actual < ordered) { return Resource.Drawable.ic_circle_violet; }
                if (actual > ordered) { return Resource.Drawable.ic_circle_pink; }
            }

            // After the zero check, one of the three comparisons always holds for any decimal
            // pair, so no input reaches this return.
            return -1;
        }

        /// <summary>
        /// Unmodified items get the default colour. Modified items shown as Errors get the error or
        /// ok colour depending on IsError.
        /// </summary>
        private void SetTextColor(IProductItem item, TextView textView)
        {
            // A modified item with a display type other than Errors keeps whatever text colour the
            // view already had.
            if (item.Modified)
            {
                if (item.DisplayType.Equals(DisplayType.Errors))
                {
                    if (item.IsError) { textView.SetTextColor(ItemView.Context.GetColorStateList(Resource.Color.textview_error_color)); }
                    else { textView.SetTextColor(ItemView.Context.GetColorStateList(Resource.Color.textview_ok_color)); }
                }
            }
            else { textView.SetTextColor(ItemView.Context.GetColorStateList(Resource.Color.textview_default_color)); }
        }
    }
}
