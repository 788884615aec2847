/*
 * Shows one test container as up to six label/value pairs of TextViews. Each label comes from the
 * column configuration at the same index as the value's sub-item. Every bind first hides all six
 * pairs, then shows only the pairs the item fills. Text colour follows the item's processed flag,
 * and the background follows its marked flag.
 */
using System;
using System.Collections.Generic;

using Android.Content.Res;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Vallalor.Babel.Droid.CardView.TestContainerSearch
{
    using Babel.BO.Util;

    public class TestContainerSearchViewHolder : RecyclerView.ViewHolder
    {
        private List<TestingListViewConfigItem> columnConfig;

        public TestContainerSearchViewHolder(Android.Views.View itemView, Action<int> listener, List<TestingListViewConfigItem> columnConfig) : base(itemView)
        {
            // LayoutPosition is read at click time, so a recycled holder reports the row it
            // currently shows.
            itemView.Click += (sender, e) => listener(LayoutPosition);
            this.columnConfig = columnConfig;
        }

        public void SetContainerItem(TestingListViewItem item)
        {
            // Hiding every pair first stops the columns of a previously bound item with more
            // sub-items from staying visible.
            HideAllViews();

            for (int columnNumber = 0; columnNumber < item.SubItems.Length; columnNumber++)
            {
                // Sub-items past index 5 get no view, because the lookups return null, so they are
                // not shown.
                var item_label = GetTextViewLabel(columnNumber);
                if (item_label != null)
                {
                    item_label.Visibility = ViewStates.Visible;
                    // columnConfig needs an entry for each shown sub-item index, in the same order
                    // as SubItems, or the indexer throws.
                    item_label.Text = columnConfig[columnNumber].PropertyText;
                    item_label.SetTextColor(GetTextColor(item));
                }

                var item_value = GetTextViewValue(columnNumber);
                if (item_value != null)
                {
                    item_value.Visibility = ViewStates.Visible;
                    item_value.Text = item.SubItems[columnNumber];
                    item_value.SetTextColor(GetTextColor(item));
                }
            }
            // Marked rows get the processed background colour, unmarked rows the normal one.
            ItemView.SetBackgroundResource(item.IsMarked ? Resource.Color.background_processed : Resource.Color.background_normal);
        }

        private ColorStateList GetTextColor(TestingListViewItem item)
        {
            return ItemView.Context.GetColorStateList(item.IsProcessed ? Resource.Color.text_processed : Resource.Color.text_normal);
        }

        private void HideAllViews()
        {
            ItemView.FindViewById<TextView>(Resource.Id.label_0).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.value_0).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.label_1).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.value_1).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.label_2).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.value_2).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.label_3).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.value_3).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.label_4).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.value_4).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.label_5).Visibility = ViewStates.Gone;
            ItemView.FindViewById<TextView>(Resource.Id.value_5).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Maps a column number to its label view. Numbers outside 0 to 5 give null, which
        /// SetContainerItem skips.
        /// </summary>
        private TextView GetTextViewLabel(int columnNumber)
        {
            switch (columnNumber)
            {
                case 0:
                    return ItemView.FindViewById<TextView>(Resource.Id.label_0);
                case 1:
                    return ItemView.FindViewById<TextView>(Resource.Id.label_1);
                case 2:
                    return ItemView.FindViewById<TextView>(Resource.Id.label_2);
                case 3:
                    return ItemView.FindViewById<TextView>(Resource.Id.label_3);
                case 4:
                    return ItemView.FindViewById<TextView>(Resource.Id.label_4);
                case 5:
                    return ItemView.FindViewById<TextView>(Resource.Id.label_5);
            }

            return null;
        }

        private TextView GetTextViewValue(int columnNumber)
        {
            switch (columnNumber)
            {
                case 0:
                    return ItemView.FindViewById<TextView>(Resource.Id.value_0);
                case 1:
                    return ItemView.FindViewById<TextView>(Resource.Id.value_1);
                case 2:
                    return ItemView.FindViewById<TextView>(Resource.Id.value_2);
                case 3:
                    return ItemView.FindViewById<TextView>(Resource.Id.value_3);
                case 4:
                    return ItemView.FindViewById<TextView>(Resource.Id.value_4);
                case 5:
                    return ItemView.FindViewById<TextView>(Resource.Id.value_5);
            }

            return null;
        }
    }
}
