namespace Vallalor.Babel.Workflow.Helper.Picking
{
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.Interface;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using System.Collections.Generic;
    /// <summary>
    /// Picking helper for untracked material on a shipment or a delivery. A negative quantity means
    /// material is returned; a positive one is spread over the matching delivery items.
    /// </summary>
    public class UntrackedPickingHelper : AUntrackedHelper
    {
        #region Fields (5)

        private IDeliverable deliverable;
        private IUntracked untracked;
        private string status;
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion Fields

        #region Constructors (1)

        public UntrackedPickingHelper(IDeliverable deliverable, IUntracked untracked, string status)
        {
            this.deliverable = deliverable;
            this.untracked = untracked;
            this.status = status;
        }

        #endregion Constructors

        #region Properties (2)

        public override IDeliverable Deliverable
        {
            get { return this.deliverable; }
        }

        public override IUntracked Untracked
        {
            get { return this.untracked; }
        }

        #endregion Properties

        #region Methods (4)

        // Public Methods (4)

        public override bool UntrackedNeeded()
        {
            // A return is always treated as needed, so the needed quantity is never checked
            // against it.
            if (this.untracked.Quantity < 0)
            { // the number is negative, the passed quantity must be returned from the deliverable
                return true; 
            }
            
            // For a shipment, need is summed over unpicked deliveries, minus what the shipment
            // already holds of this product. Example: deliveries needing 10 and 5 with 4 already
            // picked leaves 11, so a scan of 11 is needed and 12 is not.
            decimal needed = 0;
            if (this.deliverable is Shipment)
            {
                foreach(Delivery d in (this.deliverable as Shipment).Deliveries)
                {
                    if (!d.IsPicked)
                    {
                        needed += d.NeededUntrackedPickingQty(this.untracked);
                    }
                }
                // consider all the already picked material
                foreach (IUntracked u in (this.deliverable as Shipment).PickedUntracked)
                {
                    if (u.ProductNumber.Equals(this.untracked.ProductNumber))
                    {
                        needed -= u.Quantity;
                    }
                }
            }
            else if (this.deliverable is Delivery)
            {
                needed = (this.deliverable as Delivery).NeededUntrackedPickingQty(this.untracked);
            }
            // Equality counts as needed, so a quantity that exactly covers the rest is not an
            // extra load. A deliverable that is neither type keeps need at 0, so only a zero
            // quantity passes.
            if ((needed >= this.untracked.Quantity))
            {
                return true;    
            }
            return false;
        }

        public override bool AllowsUntrackedAsExtraLoad()
        {
            // The user's right to extra loads is checked first. Without it no deliverable type
            // allows one.
            if (!this.session.User.Credentials.IsValidTransaction(Transactions.ExtraLoad))
            {
                return false;
            }

            if (this.deliverable is Delivery)
            {
                if (!(this.deliverable as Delivery).AllowsExtraLoad)
                {
                    return false;
                }
                // Component and returns PO deliveries accept extra load only of pallets, ice bins
                // or empties.
                if ((this.deliverable as Delivery).IsComponent || (this.deliverable as Delivery).IsReturnsPO)
                {
                    if (!(this.untracked.Product.IsPallet || this.untracked.Product.IsIceBin || this.untracked.Product.IsEmpty))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override void AddUntrackedAsExtraload()
        {
            decimal picked = 0;
            string unit = this.untracked.Product.SalesUnit;
            // Default storage location, used for shipments. A delivery asks its own items for the
            // location.
            string storageLoc = "0001";

            if (this.deliverable is Shipment)
            {
                picked = (this.deliverable as Shipment).PickedUntrackedQty(this.untracked);
            }
            else if (this.deliverable is Delivery)
            {
                picked = (this.deliverable as Delivery).PickedUntrackedQty(this.untracked);
                unit = (this.deliverable as Delivery).GetItemUnit(this.untracked.Product);
                storageLoc = (this.deliverable as Delivery).GetUntrackedItemStLoc(this.untracked, DeliveryItemType.Outbound, this.status);
            }

            // Availability covers the total after this pick (already picked plus the new
            // quantity), not just the scanned amount. The call comes before AddUntracked, so a
            // failing check adds nothing.
            this.session.CheckAvailability(this.untracked, picked + this.untracked.Quantity, unit, storageLoc);

            this.AddUntracked();
        }

        public override void AddUntracked()
        {
            Product product = this.untracked.Product;
            IUntracked new_u = null;
            List<DeliveryItem> items = new List<DeliveryItem>();
            List<DeliveryItem> itemsToRemove = new List<DeliveryItem>();

            // Without a product there is nothing to match against items, so the call adds nothing.
            if (product == null)
            {
                return;
            }

            if (this.deliverable is Shipment)
            {
                (this.deliverable as Shipment).AddPickedUntracked(this.untracked);
            }
            else if (this.deliverable is Delivery)
            {
                IComparer<DeliveryItem> comp = null;
                // Adding fills items in the order of ExtraloadLastPickingComparer. Returning takes
                // back, in the order of ExtraloadFirstPickingComparer, from items that hold the
                // same batch.
                if (this.untracked.Quantity > 0)
                {
                    comp = new ExtraloadLastPickingComparer();
                    // find the DeliveryItem that matches our material and where we can put material
                    foreach (DeliveryItem item in (this.deliverable as Delivery).Items)
                    {
                        if (!item.IsTracked && !item.IsAnyReturn && item.MatNr.Equals(this.untracked.ProductNumber))
                        {
                            items.Add(item);
                        }
                    }

                    // if no item found, create one
                    if (items.Count == 0)
                    {
                        // No matching outbound item exists, so a new one takes the whole quantity
                        // and the spreading loop is skipped.
                        DeliveryItemCreator creator = new DeliveryItemCreator(this.deliverable as Delivery, DeliveryItemType.Outbound);
                        creator.CreateDeliveryItem(this.untracked, this.status);
                        return;
                    }
                }
                else
                {
                    comp = new ExtraloadFirstPickingComparer();
                    foreach (DeliveryItem item in (this.deliverable as Delivery).Items)
                    {
                        if (!item.IsTracked && !item.IsAnyReturn && item.MatNr.Equals(this.untracked.ProductNumber))
                        {
                            foreach (IUntracked u in item.Untracked)
                            {
                                if (u.BatchNumber.Equals(this.untracked.BatchNumber))
                                {
                                    // An item holding the batch more than once is added once per
                                    // match and is then visited repeatedly in the loop.
                                    items.Add(item); 
                                }
                            }
                        }
                    }
                }

                // sort according to comparer
                items.Sort(comp);

                // fill the DeliveryItems
                for (int i = 0; i < items.Count; i++)
                {
                    DeliveryItem item = items[i];
                    if (this.untracked.Quantity > 0)
                    {
                        if (i == items.Count - 1)
                        {
                            // last delivery item, place the rest here
                            item.AddPickedUntracked(this.untracked);
                            break;
                        }
                        // The item takes only what it still needs. Example: scan 8, needs 3 and
                        // then 10: the first gets 3 and the second gets the remaining 5.
                        decimal needed = item.NeededUntrackedPickingQty;
                        if (this.untracked.Quantity <= needed)
                        {
                            item.AddPickedUntracked(this.untracked);
                            break;
                        }
                        else
                        {
                            // try to fill more containers / if an extraload is already picked, add all to it

                            // sort descending doesn't handle zero values intuitively, so we check if 
                            // item is allready extraload and then continue with adding material to it
                            if (item.IsExtraLoad)
                            {
                                // An extra load item takes the whole remainder, so the rest is not
                                // spread over the items after it.
                                item.AddPickedUntracked(this.untracked);
                                break;
                            }

                            if (needed > 0)
                            {
                                // put the material that is needed in another item, 
                                // then go over to the next item until everything is allocated
                                new_u = (IUntracked)this.untracked.Clone();
                                new_u.Quantity = needed;
                                // The scanned untracked is cut in place, so after the loop the
                                // caller's object holds only the part that was put on the last
                                // item.
                                this.untracked.Quantity = this.untracked.Quantity - needed;
                                item.AddPickedUntracked(new_u);
                            }
                        }
                    }
                    else // return material
                    {
                        // In this branch the untracked quantity is negative, so -Quantity is the
                        // amount still to return.
                        decimal picked = item.PickedUntrackedQty(this.untracked);
                        if (i == items.Count - 1)
                        {
                            // last delivery item, place the rest here even if there is nothing else picked in this item
                            item.AddPickedUntracked(this.untracked);
                            // The last item takes the whole remaining return. An extra load that
                            // drops to zero is removed once the loop is done.
                            if (item.QuantityActual == 0 && item.IsExtraLoad)
                            {
                                // if its an extraload, and has now become an empty extraload, remove it after the loop
                                itemsToRemove.Add(item);
                            }
                            break;
                        }
                        // Example: return 7 with 3 picked here: this item gets -3 and 4 remain for
                        // the next item.
                        if (picked <= -this.untracked.Quantity)
                        {
                            // the items already picked material is smaller or equal
                            // to the material we want to return
                            new_u = (IUntracked)this.untracked.Clone();
                            new_u.Quantity = -picked;
                            this.untracked.Quantity = this.untracked.Quantity + picked;
                            item.AddPickedUntracked(new_u);

                            // if material is negative and we have essentially returned everything that was picked, 
                            // remove the extraload after everything is done. 
                            if (item.IsExtraLoad)
                            {
                                // Removal is put off until the loop ends, because the Items list
                                // is being walked and changed.
                                itemsToRemove.Add(item);
                            }
                        }
                        else if(picked == this.untracked.Quantity)
                        {
                            // the items actual quantity is exactly what we want to return
                            item.AddPickedUntracked(this.untracked);

                            // if material is negative and we have essentially returned everything that was picked, 
                            // remove the extraload after everything is done. 
                            if (item.IsExtraLoad)
                            {
                                itemsToRemove.Add(item);
                            }

                            break;
                        }
                        else
                        {
                            // add the negative material to the item, no other items needed
                            item.AddPickedUntracked(this.untracked);
                            break;
                        }
                    }
                }

                // Emptied extra load items are removed only after all quantities have been placed.
                foreach (DeliveryItem itemToRemove in itemsToRemove)
                {
                    (this.deliverable as Delivery).Items.Remove(itemToRemove);
                }
            }
        }

        #endregion Methods
    }
}
