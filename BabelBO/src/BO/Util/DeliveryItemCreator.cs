/*
 * Builds new DeliveryItem entries for one delivery and delivery item type, from scanned containers
 * or from untracked goods. Both public builders go through the protected CreateDeliveryItem, which
 * fills delivery-level fields, numbers the item and appends it to delivery.Items. They then set
 * material, product, unit and storage location. The session's current transaction decides whether
 * the goods are recorded as delivered or as picked.
 */
using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// DeliveryItemCreator class
    /// </summary>
    public class DeliveryItemCreator
    {
        private Delivery delivery;
        private DeliveryItemType deliveryItemType;
        private BabelSession session = BabelSession.Instance;

        public DeliveryItemCreator(Delivery delivery, DeliveryItemType deliveryItemType)
        {
            this.delivery = delivery;
            this.deliveryItemType = deliveryItemType;
        }

        /// <summary>
        /// for tracked items
        /// </summary>
        public DeliveryItem CreateDeliveryItem(IContainer container, string status)
        {
            // Pallets always, and ice bins except in claims, are treated as status "01" whatever
            // status was passed. The overridden status then drives the item type, material and
            // product below.
            if ((container is Pallet) ||
                ((container is IceBin) && !deliveryItemType.Equals(DeliveryItemType.Claim)))
            {
                status = "01";
            }

            DeliveryItem item = CreateDeliveryItem(status, IsConfigurable(container, status)); 

            // Status "02" selects the full material and product; any other status selects the
            // empty ones.
            item.MatNr = (status == "02" ? container.MatNrFull : container.MatNrEmpty);
            item.Product = GetProduct(container, status);
            item.Tracked = item.Product.Tracked;
            item.Unit = item.Product.SalesUnit;
            // An empty container storage location defaults to "0001".
            item.LgOrt = (container.StorageLoc.Equals(string.Empty)) ? "0001" : container.StorageLoc;

            SetKdMat(item);

            // Delivery and sorting-area transactions record the container as delivered; every
            // other transaction records it as picked.
            switch (session.Transaction.Transaction) // Apropriate transactions are added directly 
            {
                case Transactions.OnlineDelivery:
                case Transactions.OnlineDeliveryReturn:
                case Transactions.OnlineDeliveryClaim:
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                case Transactions.SortingArea:
                    item.AddDeliveredContainer(container);
                    break;
                default:
                    item.AddPickedContainer(container);
                    break;
            }

            return item;
        }

        /// <summary>
        /// for untracked items
        /// </summary>
        public DeliveryItem CreateDeliveryItem(IUntracked untracked, string status)
        {
            Product product = untracked.Product;
            decimal quantity = untracked.Quantity;

            // The item type is derived from the untracked goods' own product, before any swap
            // below.
            DeliveryItem item = CreateDeliveryItem(status, product.IsConfigurable);

            // On a return-type item, a full product is replaced by its empty counterpart from the
            // product mapper, so full goods are booked back as empties.
            if (item.IsAnyReturn && product.IsFull)
            {
               product = session.GetProduct(session.ProductMapper.GetEmpty(product.ProductNumber));
            }

            item.MatNr = product.ProductNumber;
            item.Product = product;
            // GetStorageLocation works from untracked.Product, not from the empty product that may
            // have been swapped in above.
            item.LgOrt = GetStorageLocation(untracked, status);
            SetKdMat(item);

            // Products flagged IsTracked are recorded with tracking code "02"; others keep their
            // own Tracked value.
            item.Tracked = (product.IsTracked ? "02" : product.Tracked);

            item.Unit = product.SalesUnit;

            switch (session.Transaction.Transaction)
            {
                case Transactions.OnlineDelivery:
                case Transactions.OnlineDeliveryReturn:
                case Transactions.OnlineDeliveryClaim:
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                case Transactions.SortingArea:
                    item.AddDeliveredUntracked(untracked);
                    break;
                default:
                    item.AddPickedUntracked(untracked);
                    break;
            }
            return item;
        }

        /// <summary>
        /// Creates the item shell and appends it to delivery.Items here, so callers receive an item
        /// that is already in the list. The item number comes from PosNumberCreator before the item
        /// is appended.
        /// </summary>
        protected DeliveryItem CreateDeliveryItem(string status, bool isConfigurable)
        {
            DeliveryItem item = new DeliveryItem();
            item.VgBel = delivery.OrderNumber;
            item.DeliveryNumber = delivery.Number;

            item.ItemType = DeliveryItem.MapItemType2String(deliveryItemType, status, delivery.DeliveryType, isConfigurable, delivery.IsFreeOfCharge, delivery.OrderType);

            item.ItemNumber = PosNumberCreator.GetNextNumber(delivery); 

            // For stock deliveries the receiving plant is copied from the first existing item that
            // has one, falling back to the ship-to party. The receiving storage location is fixed
            // at "0001".
            if (delivery.IsStock || delivery.IsStockCC)
            {
                if (!delivery.IsNew)
                {
                    foreach (DeliveryItem delItem in delivery.Items)
                    {
                        if (!delItem.ReceivingPlant.Equals(string.Empty))
                        {
                            item.ReceivingPlant = delItem.ReceivingPlant;
                            break;
                        }
                    }
                }
                if (item.ReceivingPlant.Equals(string.Empty))
                {
                    item.ReceivingPlant = delivery.ShipToParty;
                }
                item.ReceivingStorLoc = "0001";
            }
            item.QuantityOrdered = 0;
            item.Werks = session.Plant.Werks;
            item.BuKrs = session.Plant.CompanyCode;
            item.Status = status;
            item.UpdateFlag = "I";
            delivery.Items.Add(item);          
            return item;
        }

        /// <summary>
        /// Computes the storage location the delivery would choose for this container and status,
        /// using the same item-type mapping as item creation.
        /// </summary>
        public string GetStorageLocation(IContainer container, string status)
        {
            string itemType = DeliveryItem.MapItemType2String(deliveryItemType, status, delivery.DeliveryType,
                                              IsConfigurable(container, status), delivery.IsFreeOfCharge, delivery.OrderType);
            return delivery.DetermineStorageLocation(GetProduct(container, status), itemType);
        }

        public string GetStorageLocation(IUntracked untracked, string status)
        {
            string itemType = DeliveryItem.MapItemType2String(deliveryItemType, status, delivery.DeliveryType,
                                              untracked.Product.IsConfigurable, delivery.IsFreeOfCharge, delivery.OrderType);

            return delivery.DetermineStorageLocation(untracked.Product, itemType);
        }

        private bool IsConfigurable(IContainer container, string status)
        {
            return (status == "02") ? container.FullProduct.IsConfigurable : container.EmptyProduct.IsConfigurable;
        }

        private Product GetProduct(IContainer container, string status)
        {
            return (status == "02") ? container.FullProduct : container.EmptyProduct;
        }

        private void SetKdMat(DeliveryItem item)
        {
            // The customer material number is set only when the delivery has a ship-to customer
            // contact; otherwise KdMat is left unchanged.
            CustomerContact customerContact = delivery.ShipToCustomerContact;
            if (customerContact != null)
            {
                item.KdMat = customerContact.GetCustomerMaterial(item.Product.ProductNumber);
            }
        }
    }
}
