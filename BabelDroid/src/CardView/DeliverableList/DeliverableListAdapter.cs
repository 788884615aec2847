/*
 * Backs a RecyclerView of deliverables in one of two layouts, chosen at construction. LoadVehicle
 * rows use DeliverableListViewHolder and show shipments with their deliveries. Any other layout
 * uses DeliveryListViewHolder and shows one delivery's ship-to customer. The label texts given
 * through the write-only properties are stored and passed to holders on each bind, so they should
 * be set before items are bound. Alongside the rows, the adapter keeps deliveryCount, a running
 * total that AddDeliverable and ClearDisplayedData keep in step.
 */
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;

using Vallalor.Babel.BO;
using Vallalor.Babel.Droid.BabelR;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Droid.CardView.DeliverableList
{
    class DeliverableListAdapter : RecyclerView.Adapter
    {
        private List<IDeliverable> displayedData = new List<IDeliverable>();
        private string deliveryNodeText = string.Empty;
        private string shipmentNodeText = string.Empty;
        private string customerNameText = string.Empty;
        private string customerNoText = string.Empty;
        private string customerAddressText = string.Empty;

        /// <summary>
        /// Counts deliveries rather than rows, so it can differ from ItemCount.
        /// </summary>
        private int deliveryCount = 0;

        private DeliverableListLayoutType layouttype = DeliverableListLayoutType.LoadVehicle;

        public DeliverableListAdapter(DeliverableListLayoutType layoutType)
        {
            layouttype = layoutType;
        }

        public event System.EventHandler<int> ItemClick;

        void OnClick(int position)
        {
            if (ItemClick != null) ItemClick(this, position);
        }

        public override int ItemCount
        {
            get { return displayedData.Count; }
        }

        public int DeliveryCount
        {
            get { return deliveryCount; }
        }

        public string DeliveryNodeText
        {
            set { deliveryNodeText = value; }
        }

        public string ShipmentNodeText
        {
            set { shipmentNodeText = value; }
        }

        public string CustomerNameText
        {
            set { customerNameText = value; }
        }

        public string CustomerNoText
        {
            set { customerNoText = value; }
        }

        public string CustomerAddressText
        {
            set { customerAddressText = value; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast in each branch matches the holder type that OnCreateViewHolder creates for
            // the same layout type. In the non-LoadVehicle branch each item is cast with as
            // Delivery, so items in that layout are expected to be Delivery instances.
            if (layouttype.Equals(DeliverableListLayoutType.LoadVehicle))
            {
                DeliverableListViewHolder loadVehicleHolder = holder as DeliverableListViewHolder;
                loadVehicleHolder.SetDeliverable(displayedData[position], deliveryNodeText, shipmentNodeText);
            }
            else
            {
                DeliveryListViewHolder deliveryHolder = holder as DeliveryListViewHolder;
                deliveryHolder.SetDeliverable(displayedData[position] as Delivery, customerNoText, customerNameText, customerAddressText);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Both the layout and the holder type follow layouttype and ignore viewType, so every
            // row in one adapter is of the same kind.
            Android.Views.View itemView = LayoutInflater.From(parent.Context)
                .Inflate(layouttype.Equals(DeliverableListLayoutType.LoadVehicle) ? Resource.Layout.loadvehicle_recycler_view_item : Resource.Layout.delivery_recycler_view_item, parent, false);

            if (layouttype.Equals(DeliverableListLayoutType.LoadVehicle))
            {
                DeliverableListViewHolder viewHolder = new DeliverableListViewHolder(itemView, OnClick);
                return viewHolder;
            }
            else
            {
                DeliveryListViewHolder viewHolder = new DeliveryListViewHolder(itemView, OnClick);
                return viewHolder;
            }
        }

        public void ClearDisplayedData()
        {
            displayedData.Clear();
            // The count is reset together with the list so it stays equal to the deliveries now
            // held, which is zero.
            deliveryCount = 0;
            NotifyDataSetChanged();
        }

        public void AddDeliverable(IDeliverable deliverable)
        {
            displayedData.Add(deliverable);
            // Example: adding a shipment with 3 deliveries and then a single delivery gives
            // deliveryCount 4, while ItemCount is 2.
            if (deliverable is Shipment) { deliveryCount += (deliverable as Shipment).Deliveries.Count; }
            else { deliveryCount++; }
            NotifyDataSetChanged();
        }

        public IDeliverable GetItem(int index)
        {
            // Returns null instead of throwing for an index outside the list, such as -1 or
            // ItemCount.
            if (index < displayedData.Count && index >= 0) { return displayedData[index]; }
            return null;
        }
    }
}
