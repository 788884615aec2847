/*
 * Row holder for the delivery list layout. It writes one delivery's number and its ship-to
 * contact's number, name, street and a line joining Pstlz and Ort01, each beside a label text
 * passed in by the adapter. Taps are forwarded with the current layout position.
 */
using System;

using Android.Views;
using Android.Widget;

using Vallalor.Babel.BO;
using Vallalor.Babel.Droid.BabelR;
using Vallalor.Babel.Util;
using Android.Support.V7.Widget;

namespace Vallalor.Babel.Droid.CardView.DeliverableList
{
    class DeliveryListViewHolder : RecyclerView.ViewHolder
    {
        public DeliveryListViewHolder(Android.Views.View itemView, Action<int> itemClickListener) : base(itemView)
        {
            itemView.Click += (sender, e) => itemClickListener(LayoutPosition);
        }

        public void SetDeliverable(Delivery delivery, string customerNoText, string customerNameText, string customerAddressText)
        {
            // Neither delivery nor its ShipToCustomerContact is checked before use, so both must
            // be set.
            CustomerContact shipTo = delivery.ShipToCustomerContact;

            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_delivery_no).Text = StringUtil.CutLeadingZeros(delivery.Number);
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_no_label).Text = customerNoText;
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_no).Text = StringUtil.CutLeadingZeros(shipTo.KunNr2);
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_name_label).Text = customerNameText;
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_name).Text = shipTo.Name1;
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_address_label).Text = customerAddressText;
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_address).Text = shipTo.Stras;
            // Example: Pstlz "1234" and Ort01 "Town" show as "1234 Town". A null part becomes
            // empty in the concatenation, leaving only a space on that side.
            ItemView.FindViewById<TextView>(Resource.Id.deliverablelist_deliverydata_shipto_city).Text = shipTo.Pstlz + " " + shipTo.Ort01;
        }
    }
}
