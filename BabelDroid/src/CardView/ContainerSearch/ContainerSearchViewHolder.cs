/*
 * Row holder for container search results. It forwards taps with the row's layout position and
 * fills a barcode and four labelled fields into the inflated view.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Vallalor.Babel.Droid.BabelR;

namespace Vallalor.Babel.Droid.CardView.ContainerSearch
{
    class ContainerSearchViewHolder : RecyclerView.ViewHolder
    {
        public ContainerSearchViewHolder(Android.Views.View itemView, Action<int> listener) : base(itemView)
        {
            // LayoutPosition is read when the tap happens, so a recycled holder reports the
            // position it shows now, not the one it was created for.
            itemView.Click += (sender, e) => listener(LayoutPosition);
        }

        /// <summary>
        /// Fields 1 and 2 keep the visibility set in the layout. Only fields 3 and 4 take a
        /// visibility argument, and it is applied to both the label and the value so each pair
        /// hides together.
        /// </summary>
        public void SetContainerSearchItem(string barcode, string field1Value, string field2Value, string field3Value, string field4Value, string field1Label, string field2Label, string field3Label, string field4Label, ViewStates field3Visible, ViewStates field4Visible)
        {
            ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_1_label).Text = field1Label;
            ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_2_label).Text = field2Label;
            TextView field3Label1 = ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_3_label);
            field3Label1.Text = field3Label;
            TextView field4Label1 = ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_4_label);
            field4Label1.Text = field4Label;

            ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_barcode).Text = barcode;
            ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_1).Text = field1Value;
            ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_2).Text = field2Value;
            TextView field3Value1 = ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_3);
            field3Value1.Text = field3Value;
            TextView field4Value1 = ItemView.FindViewById<TextView>(Resource.Id.containersearch_item_field_4);
            field4Value1.Text = field4Value;

            field3Label1.Visibility = field3Value1.Visibility = field3Visible;
            field4Label1.Visibility = field4Value1.Visibility = field4Visible;
        }
    }
}
