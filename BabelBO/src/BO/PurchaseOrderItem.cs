using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Represents a purchase order item
    /// </summary>
    public class PurchaseOrderItem : AItem, IItem, IProductItem, IMultipleChoiceItem
    {
        private ZMCT_S_PO_ITEM poItemData;
        private PurchaseOrder parent;
        private Product product;
        private List<IUntracked> untracked = new List<IUntracked>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="poItemData">The Purchase Order Item RFC structure</param>
        /// <param name="parent">The PO</param>
        public PurchaseOrderItem(ZMCT_S_PO_ITEM poItemData, PurchaseOrder parent)
        {
            this.poItemData = poItemData;
            this.parent = parent;
        }

        /// <summary>
        /// For local purchase order item creation.
        /// </summary>
        /// <param name="parent">The PO</param>
        public PurchaseOrderItem(PurchaseOrder parent)
        {
            this.parent = parent;
            // Creates an empty RFC structure and sets every string field to String.Empty, so the
            // Equals checks on SalesOrder, ExpireDate and BatchNumber in this class do not hit
            // null on locally created items.
            this.poItemData = new ZMCT_S_PO_ITEM();
            Charge = String.Empty;
            MatNr = String.Empty;
            ItemNumber = String.Empty;
            PoNumber = String.Empty;
            QuantityActual = 0;
            QuantityOrdered = 0;
            Unit = String.Empty;
            UpdateFlag = String.Empty;
            ExpireDate = String.Empty;
            SalesOrder = String.Empty;
            SalesOrderItem = String.Empty;
            Stocktype = String.Empty;
            LagerOrt = String.Empty;
            ContainerStatus = String.Empty;
        }

        /// <summary>
        /// The batch number for batch-managed products
        /// </summary>
        public string Charge { get { return poItemData.CHARG; } set { poItemData.CHARG = value; } }
        /// <summary>
        /// Container status
        /// </summary>
        public string ContainerStatus { get { return poItemData.CONTAINERSTATUS; } set { poItemData.CONTAINERSTATUS = value; } }
        /// <summary>
        /// Storage location on site
        /// </summary>
        public string LagerOrt { get { return poItemData.LGORT; } set { poItemData.LGORT = value; } }
        /// <summary>
        /// Stock type of product
        /// </summary>
        public string Stocktype { get { return poItemData.STOCKTYPE; } set { poItemData.STOCKTYPE = value; } }
        /// <summary>
        /// Material number of the delivered product
        /// </summary>
        public string MatNr { get { return poItemData.MATNR; } set { poItemData.MATNR = value; } }
        /// <summary>
        /// Purchase order item number (Specification)
        /// </summary>
        public string ItemNumber { get { return poItemData.PO_ITEM; } set { poItemData.PO_ITEM = value; } }
        /// <summary>
        /// Purchase order number (Specification)
        /// </summary>
        public string PoNumber { get { return poItemData.PO_NUMBER; } set { poItemData.PO_NUMBER = value; } }
        /// <summary>
        /// The actual delivered or scanned qty
        /// </summary>
        public decimal QuantityActual { get { return poItemData.QUANTITY_ACTUAL; } set { poItemData.QUANTITY_ACTUAL = value; } }
        /// <summary>
        /// The ordered quantity
        /// </summary>
        public decimal QuantityOrdered { get { return poItemData.QUANTITY_ORDERED; } set { poItemData.QUANTITY_ORDERED = value; } }
        /// <summary>
        /// The unit of the quantity
        /// </summary>
        public string Unit { get { return poItemData.UNIT; } set { poItemData.UNIT = value; } }
        /// <summary>
        /// Specifies if the position was changed or not
        /// </summary>
        public string UpdateFlag { get { return poItemData.UPDATEFLAG; } set { poItemData.UPDATEFLAG = value; } }
        /// <summary>
        /// The production plant of the delivered product
        /// </summary>
        public string Werks { get { return poItemData.WERKS; } }
        /// <summary>
        /// The expiration date of the delivered product
        /// </summary>
        public string ExpireDate { get { return poItemData.EXPIREDATE; } set { poItemData.EXPIREDATE = value; } }
        /// <summary>
        /// Represents the Product of the PO Item
        /// </summary>
        public Product Product { get { return product; } set { product = value; } }

        /// <summary>
        /// Gets the product description in the current session language.
        /// </summary>
        /// <value>A string with the product description or the material number if no description is found.</value>
        public string ProductDescription
        {
            // Falls back to the material number when there is no product or no description, so the
            // text is never left blank because of missing master data.
            get
            {
                ProductDescription description = null;
                if (product != null)
                {
                    description = product.GetProductDescription();
                    if (description != null)
                    {
                        return description.Description;
                    }
                }    
                return MatNr;
            }
        }
        /// <summary>
        /// The sales order number, if the item will be delivered directly to the client
        /// </summary>
        public string SalesOrder {
            get { return poItemData.SALES_ORD; }
            set { poItemData.SALES_ORD = value; }
        }
        /// <summary>
        /// The sales order item number, if the item will be delivered directly to the client
        /// </summary>
        public string SalesOrderItem
        {
            get { return poItemData.S_ORD_ITEM; }
            set { poItemData.S_ORD_ITEM = value; }
        }
        /// <summary>
        /// Internal data structure that stores untracked goods
        /// </summary>
        public List<IUntracked> Untracked
        {
            get { return untracked; }
        }
        #region IMultipleChoiceItem Members
        /// <summary>
        /// <see cref="IMultipleChoiceItem"/>
        /// </summary>
        public string MultipleChoiceText
        {
            get
            {
                // Produces "item (salesOrder:salesItem) - matnr, description", and leaves out the
                // bracket part when there is no sales order. SalesOrder must not be null here,
                // because Equals is called on it.
                string description = ItemNumber;
                if (!SalesOrder.Equals(String.Empty))
                {
                    description = description + " (" + SalesOrder + ":" + SalesOrderItem + ")";
                }
                description = description + " - " + MatNr + ", " + ProductDescription;
                return description;
            }
        }

        /// <summary>
        /// <see cref="IMultipleChoiceItem"/>
        /// </summary>
        public string MultipleChoiceTextLineSeparated
        {
            get
            {
                // Same content as MultipleChoiceText, but as one line per part: item and material
                // number first, then the sales order pair if present, then the description.
                string description = ItemNumber + " - " + MatNr;
                if (!SalesOrder.Equals(String.Empty))
                {
                    description = description + "\n" + SalesOrder + ":" + SalesOrderItem;
                }
                description = description + "\n" + ProductDescription;
                return description;
            }
        }

        #endregion

        #region AItem Members
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public override void RemovePickedContainer(IContainer container)
        {
            // QuantityActual is set from the picked container count, so each container counts as
            // one unit. This replaces any quantity that was added as untracked goods.
            base.RemovePickedContainer(container);
            this.QuantityActual = PickedContainerCount;
            parent.RemoveContainerFromStockCorrectionMvt(container);
        }

        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public override void ClearPickedItems()
        {
            base.ClearPickedItems();
        }
        /// <summary>
        /// Remove the incomplete untracked items, for example: containers that was scanned but doesn't have a valid batch
        /// </summary>
        public void RemoveIncompleteUntracked()
        {
            // Unlike AddPickedContainer, this does not check product for null, so a product must
            // be set before it is called.
            if (product.IsBatchManaged)
            {
                // Entries are gathered first and removed after the loop, because removing from a
                // List inside its own foreach throws InvalidOperationException.
                List<IUntracked> toRemove = new List<IUntracked>();
                foreach (IUntracked untracked in this.untracked)
                {
                    if (untracked.BatchNumber.Equals(String.Empty))
                    {
                        toRemove.Add(untracked);
                        // The removed quantity is taken off the delivered total, so the total
                        // matches the untracked entries that remain.
                        this.QuantityActual -= untracked.Quantity;
                    }
                }
                foreach (IUntracked removingUntracked in toRemove)
                {
                    this.untracked.Remove(removingUntracked);
                }
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public override void AddPickedContainer(IContainer container)
        {
            base.AddPickedContainer(container);
            this.QuantityActual = PickedContainerCount;

            // Batch handling applies only to products with a product set and batch or split
            // valuation. Other products are only registered for the stock correction movement.
            if (product != null && product.IsBatchOrSplitValuation)
            {
                // A batch-managed item with no expiry date cannot stamp the container yet. The
                // item is listed once in the parent's incomplete items instead, and the Contains
                // check stops it being added twice.
                if (product.IsBatchManaged && ExpireDate.Equals(String.Empty))
                {
                    if (!parent.IncompleteItems.Contains(this))
                    {
                        parent.IncompleteItems.Add(this);
                    }
                }
                else
                {
                    // Only containers that implement IBatchable receive this item's batch number
                    // and best-before date; other containers are left as they are.
                    IBatchable batchableContainer = container as IBatchable;
                    if (batchableContainer != null)
                    {
                        batchableContainer.BatchNumber = Charge;
                        batchableContainer.BestBeforeDate = ExpireDate;
                    }
                }
            }
            // Every picked container is registered, whether or not its batch data could be set.
            parent.AddContainer2StockCorrectionMvt(container, this);
        }
        /// <summary>
        /// Add the picked untracked to the total delivered quantity
        /// </summary>
        /// <param name="untrackedObj">The untracked item to add</param>
        public void AddPickedUntracked(IUntracked untrackedObj)
        {
            bool merged = false;
            // The open quantity is taken once, before any change. For example, ordered 10 and
            // actual 7 gives 3, which caps how much a positive scan may add.
            decimal quantityDiff = this.QuantityOrdered - this.QuantityActual;
            foreach(IUntracked iterator in this.untracked)
            {
                // Entries are merged by product number and batch number together. Only the first
                // match is used.
                if (iterator.ProductNumber.Equals(untrackedObj.ProductNumber) && iterator.BatchNumber.Equals(untrackedObj.BatchNumber))
                {
                    merged = true;
                    AddUntracked(untrackedObj, iterator, quantityDiff);
                    break;
                }
            }
            // A new entry is created only for a positive quantity while the line is still open. A
            // negative quantity with no matching entry is ignored. The clone starts at 0 so
            // AddUntracked can fill it with the capped amount.
            if (!merged && untrackedObj.Quantity > 0 && quantityDiff > 0)
            {
                IUntracked untracked = (IUntracked)untrackedObj.Clone();
                untracked.Quantity = 0;
                AddUntracked(untrackedObj, untracked, quantityDiff);
                this.untracked.Add(untracked);
            }
        }
        /// <summary>
        /// Add the untracked items to the existing untracked. If the quantity is over the ordered item quantity
        /// the old untracked will be lower the new one with the exceding quantity
        /// </summary>
        /// <param name="untrackedObj">The untracked to add</param>
        /// <param name="existingUntracked">The existing untracked</param>
        /// <param name="requiredQuantity">The quantity that should be scanned in addition to the current quantity</param>
        private void AddUntracked(IUntracked untrackedObj, IUntracked existingUntracked, decimal requiredQuantity)
        {
            // untrackedObj.Quantity is changed in place, and what remains is the part this line
            // could not take in. Example: the existing entry holds 4 and -6 arrives. The entry
            // drops to 0, actual drops by 4, and -2 is left.
            if (untrackedObj.Quantity < 0 && -untrackedObj.Quantity > existingUntracked.Quantity)
            {
                untrackedObj.Quantity += existingUntracked.Quantity;
                this.QuantityActual -= existingUntracked.Quantity;
                existingUntracked.Quantity = 0;
            }
            else if (untrackedObj.Quantity > 0 && untrackedObj.Quantity > requiredQuantity)
            {
                untrackedObj.Quantity -= requiredQuantity;
                this.QuantityActual = this.QuantityOrdered;
                existingUntracked.Quantity += requiredQuantity;
            }
            else
            {
                // Covers a negative amount the entry can absorb, or a positive amount that fits in
                // the open quantity. All of it is booked, and nothing is left on untrackedObj.
                existingUntracked.Quantity += untrackedObj.Quantity;
                this.QuantityActual += untrackedObj.Quantity;
                untrackedObj.Quantity = 0;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public DisplayType DisplayType
        {
            get
            {
                return DisplayType.All;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedDescription
        {
            get
            {
                if (SalesOrder.Equals(string.Empty))
                {
                    return ProductDescription;
                }
                else
                {
                    return SalesOrder + ":" + SalesOrderItem;
                }
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedMaterialNumber
        {
            get
            {
                return MatNr;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public decimal DisplayedQuantityActual
        {
            get
            {
                // Truncate removes trailing decimal scale that adds no value, so 5.000 is shown as
                // 5 while 2.5 stays 2.5.
                if (this.QuantityActual != System.Decimal.Truncate(this.QuantityActual))
                {
                    return (this.QuantityActual);
                }
                else
                {
                    return System.Decimal.Truncate(this.QuantityActual);
                }
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public decimal DisplayedQuantityOrdered
        {
            get
            {
                // The unlimited value 9999999999 marks an open-ended line. In that case the shown
                // ordered quantity is actual + 1, so it always stays one ahead of what has been
                // scanned (actual 12 shows 13).
                if (!this.QuantityOrdered.Equals(PurchaseOrderItem.unlimited))
                {
                    if (this.QuantityOrdered != System.Decimal.Truncate(this.QuantityOrdered))
                    {
                        return (this.QuantityOrdered);
                    }
                    else
                    {
                        return System.Decimal.Truncate(this.QuantityOrdered);
                    }
                }
                else
                {
                    return this.QuantityActual + 1;
                }
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedSalesUnit
        {
            get
            {
                return Unit;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedStatus
        {
            get
            {
                // Only status "02" is shown as full. Any other value, including empty, is shown as
                // empty. A null status would throw.
                if (ContainerStatus.Equals("02"))
                {
                    return BabelAppContext.BabelContext.BabelResourceManager.GetString("FULL");
                }
                else
                {
                    return BabelAppContext.BabelContext.BabelResourceManager.GetString("EMPTY");
                }
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedVolume
        {
            get
            {
                // This and the other product-based Displayed properties below need product to be
                // set, because they do not check it for null.
                return product.Volum.ToString();
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedVolumeUnit
        {
            get
            {
                return product.VolEh;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public bool IsCustomerOwned
        {
            get
            {
                return product.IsCustomerOwned;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public bool IsContainerProduct
        {
            get
            {
                return product.IsContainerProduct;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public bool IsError
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// <see cref="IItem"/>
        /// </summary>
        public bool Modified
        {
            get
            {
                // Always reports the item as modified, and any value assigned is ignored.
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public bool DetailsDisplayed
        {
            get;
            set;
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedItemType
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedStockType
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedStorageLocation
        {
            get
            {
                return LagerOrt;
            }
        }
        /// <summary>
        /// <see cref="AItem"/>
        /// </summary>
        public string DisplayedContainerType
        {
            get
            {
                return product.ContainerType;
            }
        }
        /// <summary>
        /// <see cref="IItem"/>
        /// </summary>
        public string DisplayedSalesOrder
        {
            get
            {
                // Leading zeros are cut for display only. The stored sales order number keeps its
                // zeros.
                return Vallalor.Babel.Util.StringUtil.CutLeadingZeros(SalesOrder);
            }
        }
        /// <summary>
        /// <see cref="IItem"/>
        /// </summary>
        public string DisplayedSalesOrderItem
        {
            get
            {
                return Vallalor.Babel.Util.StringUtil.CutLeadingZeros(SalesOrderItem);
            }
        }
        /// <summary>
        /// Marks an ordered quantity without a limit. DisplayedQuantityOrdered compares against it
        /// with decimal equality.
        /// </summary>
        private static decimal unlimited = new decimal(9999999999L);
        #endregion
    }
}
