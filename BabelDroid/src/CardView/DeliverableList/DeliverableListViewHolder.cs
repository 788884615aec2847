/*
 * Row holder for the load-vehicle list. It shows a node label chosen by whether the item is a
 * Shipment and the item number without leading zeros. For shipments it adds one inflated sub-row
 * per contained delivery. Taps are forwarded with the holder's current layout position.
 */
using System;

using Android.Views;
using Android.Widget;

using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Droid.BabelR;
using Android.Support.V7.Widget;

namespace Vallalor.Babel.Droid.CardView.DeliverableList
{
    class DeliverableListViewHolder : RecyclerView.ViewHolder
    {
        public DeliverableListViewHolder(Android.Views.View itemView, Action<int> itemClickListener) : base(itemView)
        {
            itemView.Click += (sender, e) => itemClickListener(LayoutPosition);
        }

        public void SetDeliverable(IDeliverable deliverable, string deliveryNodeText, string shipmentNodeText)
        {
            // set top text views
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_item_node_text_view).Text = deliverable is Shipment ? shipmentNodeText : deliveryNodeText;
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_item_top_right_text_view).Text = StringUtil.CutLeadingZeros(deliverable.Number);

            // Holders are reused, so sub-rows left from the item previously bound here are removed
            // first. A plain delivery therefore ends up with no sub-rows.
            ItemView.FindViewById<LinearLayout>(Resource.Id.deliverablelist_item_deliveries_layout).RemoveAllViews();

            // check for shipments and add delivery entries
            if (deliverable is Shipment)
            {
                Shipment shipment = (deliverable as Shipment);

                LinearLayout deliveryTextViewsLayout = ItemView.FindViewById<LinearLayout>(Resource.Id.deliverablelist_item_deliveries_layout);
                TextView nodeTextView = ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_item_node_text_view);
                LinearLayout.LayoutParams nodeTextViewLayoutParams = nodeTextView.LayoutParameters as LinearLayout.LayoutParams;
                // Only shipment rows change the node label's layout weight, and the value comes
                // from an integer resource. The LayoutParams object is changed in place.
                nodeTextViewLayoutParams.Weight = (float)ItemView.Context.Resources.GetInteger(Resource.Integer.text_weight_node_multiple_items);

                // Delivery rows are added only into an empty container, so rebinding the same
                // holder does not duplicate them; the container is cleared at the start of each
                // bind.
                if (deliveryTextViewsLayout.ChildCount == 0)
                {
                    foreach (Delivery delivery in shipment.Deliveries)
                    {
                        // Inflated with a null parent, so the layout attributes on that resource's
                        // root are not applied when AddView adds the view.
                        Android.Views.View deliveryLayout = LayoutInflater.From(ItemView.Context).Inflate(Resource.Layout.deliverablelist_delivery_textviews_layout, null);
                        deliveryLayout.FindViewById<TextView>(Resource.Id.deliverablelist_delivery_node_text_view).Text = deliveryNodeText;
                        deliveryLayout.FindViewById<TextView>(Resource.Id.deliverablelist_delivery_number_text_view).Text = StringUtil.CutLeadingZeros(delivery.Number);
                        deliveryTextViewsLayout.AddView(deliveryLayout);
                    }
                }
            }
        }
    }
}
