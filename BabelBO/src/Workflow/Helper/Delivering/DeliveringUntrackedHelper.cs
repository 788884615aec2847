using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    /// <summary>
    /// Adds untracked goods to a delivery for one item type, checking availability before the
    /// quantity is booked.
    /// </summary>
    public class DeliveringUntrackedHelper : AUntrackedHelper
    {
        IBabelResourceManager manager = BabelContext.BabelResourceManager;
        BabelSession session = BabelSession.Instance;
        
        Delivery delivery; 
        IUntracked untracked;
        DeliveryItemType deliveryItemType;

        public DeliveringUntrackedHelper(DeliveryItemType deliveryItemType, Delivery delivery, IUntracked untracked)
        {
            this.delivery = delivery;
            this.untracked = untracked;
            this.deliveryItemType = deliveryItemType;            
        }

        public override IDeliverable Deliverable
        {
            get { return delivery; }
        }

        public override IUntracked Untracked
        {
            get { return untracked; }
        }

        /// <summary>
        /// Checks, if Extraload ist needed. Returns true, so that the user can be asked, if 
        /// he wants to create an Extraload. 
        /// </summary>
        public override bool UntrackedNeeded()
        {
            // Zero or negative quantities reduce or remove deliveries, so no extra load is needed.
            if (untracked.Quantity <= 0)
            {
                return true;
            }
            decimal neededQty = 0;
            foreach (DeliveryItem item in delivery.Items)
            {
                if (item.IsFittingItemType(deliveryItemType) && 
                    item.MatNr.Equals(untracked.ProductNumber) && 
                    !item.IsTracked)
                {
                    neededQty = neededQty + item.NeededQty;
                }
            }
            if (neededQty >= untracked.Quantity)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks, if Untracked is allowed as Extraload.
        /// </summary>
        public override bool AllowsUntrackedAsExtraLoad()
        {
            //Komplette configurable Container duerfen nicht angelegt werden
            if (untracked.Product.IsConfigurable && untracked.Product.IsFull)
            {
                return false;
            }

            //Bei neuen Lieferungenn ist ein freies Zuweisen von Extraloads erlaubt
            if (delivery.IsNew)
            {
                // On a new delivery only full goods on a return item are refused.
                switch (deliveryItemType)
                {
                    case DeliveryItemType.AnyReturn:
                        if (untracked.Product.IsFull)
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                return true;
            }
            else
            {
                // Existing deliveries refuse extra loads on deliver and service items unless the
                // delivery allows them.
                if (deliveryItemType.Equals(DeliveryItemType.AnyDeliver) ||
                    deliveryItemType.Equals(DeliveryItemType.Service))
                {
                    if (!delivery.AllowsExtraLoad)
                    {
                        return false;
                    }
                }
            }

            //Bei LSF und LFRE duerfen nur leere Paletten, leere Eisboxen, leere Behaelter hinzugefuegt werden
            if (delivery.IsComponent || delivery.IsReturnsPO)
            {
                if (!untracked.Product.IsPallet && !untracked.Product.IsIceBin && !untracked.Product.IsEmpty)
                {
                    return false;
                }
            }

            //stock (03) don't change quantities on untracked products in offline mode
            if ((delivery.IsStock || delivery.IsStockCC) && deliveryItemType.Equals(DeliveryItemType.Stock) &&
                !session.BabelIsOnline)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds passed Untracked to Deliverable as Extraload.
        /// If there are no items of Untracked in Deliverable with the passed DeliveryItemType, 
        /// a new DeliveryItem of stated type is created, and the Untracked is added to it. 
        /// If there are items of Untracked f with the passed DeliveryItemType, the Untracked
        /// is added as extraload to those items, starting from the first item. If the
        /// data of Untracked differs from the data of an existing DeliveryItem, a 
        /// new DeliveryItem is created, and the Untracked is added to it. 
        /// If Untracked has a negative Quantity, it is added as extraload to those items, 
        /// starting from the last item. 
        /// </summary>
        public override void AddUntrackedAsExtraload()
        {
            if (!untracked.Product.IsServiceOffline && 
                !deliveryItemType.Equals(DeliveryItemType.AnyReturn) &&
                !deliveryItemType.Equals(DeliveryItemType.Claim))
            {
                CheckAvailability();
            }
            AddUntracked();
        }

        /// <summary>
        /// Adds passed Untracked to Deliverable as delivered.
        /// If there are no items of Untracked in Deliverable with the passed DeliveryItemType, 
        /// a new DeliveryItem of stated type is created, and the Untracked is added to it. 
        /// If there are items of Untracked f with the passed DeliveryItemType, the Untracked
        /// is added as delivered to those items, starting from the first item. If the
        /// data of Untracked differs from the data of an existing DeliveryItem, a 
        /// new DeliveryItem is created, and the Untracked is added to it. 
        /// If Untracked has a negative Quantity, it is added as delivered to those items, 
        /// starting from the last item. 
        /// </summary>
        public override void AddUntracked()
        {
            List<DeliveryItem> fittingItems = new List<DeliveryItem>();
            List<DeliveryItem> extraloadsToRemove = new List<DeliveryItem>();
            IComparer<DeliveryItem> comparer = null;
            IUntracked addUntracked = null;
            decimal restQty;

            // Availability is checked here only when the auto deliver parameter is active, the
            // product is batch or split valuated, or the client is offline.
            if (untracked.Quantity > 0)
            {
                if (!untracked.Product.IsServiceOffline && !untracked.Product.IsConfigurable && 
                    !deliveryItemType.Equals(DeliveryItemType.AnyReturn) && 
                    !deliveryItemType.Equals(DeliveryItemType.Claim))
                {
                    if (session.User.ParameterActive("DELIVERY_AUTO_DELIV_UNTRACKED") ||
                        untracked.Product.IsBatchOrSplitValuation ||
                        !session.BabelIsOnline)
                    {
                        CheckAvailability();
                    }
                }
            }

            //Collect delivery Items foo fitting typ
            foreach (DeliveryItem item in delivery.Items)
            {
                if (item.IsFittingItemType(deliveryItemType) && 
                    item.MatNr.Equals(untracked.ProductNumber) && 
                    !item.IsTracked)
                {
                    fittingItems.Add(item);
                }
            }

            // no Items exist, make new one and don't take care of CommonPrice
            if (untracked.Quantity > 0 && fittingItems.Count == 0)
            {
                DeliveryItemCreator creator = new DeliveryItemCreator(delivery, deliveryItemType);
                creator.CreateDeliveryItem(untracked, GetStatus4ExtraLoad());
                return;
            }

            // The comparer decides which items are filled first when adding and which are emptied
            // first when removing.
            if (untracked.Quantity > 0)
            {
                //Better to add last: Sort the List into reverse order
                comparer = new ExtraloadLastDeliveryComparer();
            }
            else
            {
                //Better to add first
                comparer = new ExtraloadFirstDeliveryComparer();
            }

            fittingItems.Sort(comparer);

            int counter;
            DeliveryItem fittingItem;
            decimal deliveryQty;
            // When adding, untracked.Quantity is reduced by each partial fill, so the last item
            // gets the rest even beyond its need. Example: 10 over items needing 4 and 3 gives 4,
            // 3 and the last item gets the remaining 3.
            for (counter = 0; counter < fittingItems.Count; counter++)
            {
                fittingItem = fittingItems[counter];

                //Untracked to add positive    
                if (untracked.Quantity > 0)
                {
                    //last possible to stand Item
                    if (counter == fittingItems.Count - 1)
                    {
                        //add to current
                        fittingItem.AddDeliveredUntracked(untracked);
                        break;
                    }
                    else if (untracked.Quantity <= fittingItem.NeededQty)
                    {
                        //Untracked fits into current
                        fittingItem.AddDeliveredUntracked(untracked);
                        break;
                    }
                    //untracked doesn't fit into current, 
                    else
                    {
                        //fittingItem is extraload, add to current
                        if (fittingItem.IsExtraLoad)
                        {
                            fittingItem.AddDeliveredUntracked(untracked);
                            break;
                        }
                        else
                        {
                            //Fill up current item partially, go to next
                            restQty = fittingItem.NeededQty;
                            // Items that already have their full need are skipped without booking
                            // anything.
                            if (restQty > 0)
                            {
                                // A clone carries the partial quantity so that the remaining
                                // amount stays on untracked for the next items.
                                addUntracked = (IUntracked)untracked.Clone();
                                addUntracked.Quantity = restQty;
                                untracked.Quantity = untracked.Quantity - restQty;

                                fittingItem.AddDeliveredUntracked(addUntracked);
                            }
                        }
                    }
                }
                //untracked to remove, negative quantity 
                else
                {
                    // For a negative quantity, each item gives back at most what it has delivered.
                    // Example: -5 over items with 3 and 4 delivered takes 3 from the first and 2
                    // from the second.
                    deliveryQty = fittingItem.DeliveredUntrackedQty(untracked);

                    //last item
                    if (counter == fittingItems.Count - 1)
                    {
                        //add to current
                        fittingItem.AddDeliveredUntracked(untracked);
                        if (fittingItem.IsExtraLoad && fittingItem.QuantityDelivered == 0)
                        {
                            //after delivery empty extraload item is removed
                            extraloadsToRemove.Add(fittingItem);
                        }
                        break;
                    }
                    else 
                    {
                        // Current delivery is less than or equal to the amount to remove, so the
                        // item is emptied and the rest moves on.
                        if (deliveryQty <= -untracked.Quantity)
                        {
                            //remove the whole delivered quantity from current, go to next
                            addUntracked = (IUntracked)untracked.Clone();
                            addUntracked.Quantity = -deliveryQty;
                            // deliveryQty is added because untracked.Quantity is negative, so this
                            // moves it toward zero.
                            untracked.Quantity = untracked.Quantity + deliveryQty;

                            fittingItem.AddDeliveredUntracked(addUntracked);
                            //if extraload remove it from delivery after delivery finished
                            if (fittingItem.IsExtraLoad)
                            {
                                extraloadsToRemove.Add(fittingItem);
                            }
                        }
                        else if (deliveryQty == untracked.Quantity)
                        {
                            //add to current
                            fittingItem.AddDeliveredUntracked(untracked);
                            //if extraload remove it from Delivery after delivery
                            if (fittingItem.IsExtraLoad)
                            {
                                extraloadsToRemove.Add(fittingItem);
                            }
                            break;
                        }
                        //Untracked fits into Item, save Untracked
                        else
                        {
                            //add to current
                            fittingItem.AddDeliveredUntracked(untracked);
                            break;
                        }
                    }
                }
            }
            //removes empty extraloads, that came from a negative untracked
            foreach (DeliveryItem removableItem in extraloadsToRemove)
            {
                delivery.Items.Remove(removableItem);
            }
        }

        public override BabelDialogResult ShowNotNeededDialog()
        {
            // New deliveries and returns accept unneeded quantities without asking.
            if (delivery.IsNew || deliveryItemType.Equals(DeliveryItemType.AnyReturn))
            {
                return BabelDialogResult.Yes;
            }
            else
            {
                return base.ShowNotNeededDialog();
            }
        }

        /// <summary>
        /// Returns and empty products get status "01", all other products "02"; this status also
        /// selects the storage location in the availability check.
        /// </summary>
        private string GetStatus4ExtraLoad()
        {
            switch (deliveryItemType)
            {
                case (DeliveryItemType.AnyReturn):
                    return "01";
                default:
                    return untracked.Product.IsEmpty ? "01" : "02";
            }
        }

        /// <summary>
        /// Checks, if enough quantity of the Untracked is available.
        /// Online the Babel server is asked directly, offline the picked quantities 
        /// of the delivery and of the scanned shipment are checked.
        /// </summary>
        private void CheckAvailability()
        {
            decimal alreadyDeliveredUntrackedQty = delivery.DeliveredUntrackedQty(untracked);
            decimal notNeededQty = 0;
            bool checkOfflineStock = false;
            string unit;

            //online operation, ask babel sever directly.
            if (session.BabelIsOnline)
            {
                unit = delivery.GetItemUnit(untracked.Product);
                // The server gets the total quantity including what is already delivered, not just
                // the increment.
                session.CheckAvailability(untracked, alreadyDeliveredUntrackedQty + untracked.Quantity, unit,
                     delivery.GetUntrackedItemStLoc(untracked, deliveryItemType, GetStatus4ExtraLoad()));
            }
            else
            {
                decimal pickedUntrackedEntireQty = delivery.PickedUntrackedQty(untracked);
                // Picked but not yet delivered on this delivery, never below zero. Example: picked
                // 10, delivered 7 gives 3.
                decimal deliveryQty = pickedUntrackedEntireQty > alreadyDeliveredUntrackedQty ?
                        pickedUntrackedEntireQty - alreadyDeliveredUntrackedQty : 0;

                if (alreadyDeliveredUntrackedQty + untracked.Quantity > pickedUntrackedEntireQty)
                {
                    // Other deliveries on the same scanned offline shipment can cover the gap,
                    // except for stock deliveries.
                    if (session.ScannedOfflineTicket.Shipment != null && 
                        delivery.ShipmentNumber.Equals(session.ScannedOfflineTicket.Shipment.Number) &&
                        !delivery.IsStock && !delivery.IsStockCC)
                    {
                        //just look at shipment, not entire shipement document
                        notNeededQty = session.ScannedOfflineTicket.Shipment.UndeliveredPickedUntrackedQty(untracked);
                        if (notNeededQty < (untracked.Quantity - deliveryQty))
                        {
                            checkOfflineStock = true;
                        }
                    }
                    else
                    {
                        checkOfflineStock = true;
                    }
                    if (checkOfflineStock)
                    {
                        throw new InsufficientStockException(untracked.Product, deliveryQty+notNeededQty, untracked.Quantity, untracked.BatchNumber);
                    }
                }
                //Babel is offline, else session.CheckAvailability would have been taken. 
            }
        }
    }
}
