using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
    public class PurchaseOrderItemCreator
    {
        private PurchaseOrder purchaseOrder;
        private BabelSession session = BabelSession.Instance;

        public PurchaseOrderItemCreator(PurchaseOrder purchaseOrder)
        {
            this.purchaseOrder = purchaseOrder;
        }

        /// <summary>
        /// Creates and returns a PO-Item for a given container.
        /// Also checks the saving mode of all items of the PO and
        /// sets the new item to the same mode.
        /// </summary>
        /// <param name="container">the container to create the PO for</param>
        /// <returns>the created PO</returns>
        public PurchaseOrderItem CreatePurchaseOrderItem(IContainer container)
        {
            // The shared creator already adds the item to the order.
            PurchaseOrderItem newItem = CreatePurchaseOrderItem();

            // Pallets and ice bins are ordered as empty material with status 01; other containers
            // as full material with status 02, overriding the status copied from the first item.
            if (container is Pallet || container is IceBin)
            {
                newItem.Product = session.GetProduct(container.MatNrEmpty);
                newItem.MatNr = container.MatNrEmpty;
                newItem.ContainerStatus = "01";
            }
            else
            {
                newItem.Product = session.GetProduct(container.MatNrFull);
                newItem.MatNr = container.MatNrFull;
                newItem.ContainerStatus = "02";
            }

            newItem.AddPickedContainer(container);

            // The unit is taken from the empty product even when the full material is ordered.
            newItem.Unit = container.EmptyProduct.SalesUnit;
            return newItem;
        }

        /// <summary>
        /// Creates and returns a PO-Item for a given product and values.
        /// </summary>
        /// <param name="product">the product to create the PO for</param>
        /// <param name="qty">the quantities of the product to create the PO for</param>
        /// <param name="status">the status of the product to create the PO for</param>
        /// <returns>the created PO</returns>
        public PurchaseOrderItem CreatePurchaseOrderItem(Product product, int qty, string status)
        {
            // Status is not used; the item keeps the status copied from the first existing item,
            // if any.
            PurchaseOrderItem newItem = CreatePurchaseOrderItem();

            newItem.MatNr = product.ProductNumber;
            newItem.Product = product;
            newItem.QuantityActual = qty;
            newItem.Unit = product.SalesUnit;

            return newItem;
        }

        /// <summary>
        /// Creates an insert-flagged item with ordered quantity zero, numbered after the existing
        /// items, and appends it to the order.
        /// </summary>
        protected PurchaseOrderItem CreatePurchaseOrderItem()
        {
            // create new item
            PurchaseOrderItem newItem = new PurchaseOrderItem(purchaseOrder);
            newItem.PoNumber = purchaseOrder.Number;
            newItem.ItemNumber = PosNumberCreator.GetNextNumber(purchaseOrder);
            newItem.QuantityOrdered = 0;
            newItem.UpdateFlag = "I";

            //set the new items to the same save mode as the rest...
            if (purchaseOrder.Items.Count > 0)
            {
                newItem.LagerOrt = ((PurchaseOrderItem)purchaseOrder.Items[0]).LagerOrt;
                newItem.ContainerStatus = ((PurchaseOrderItem)purchaseOrder.Items[0]).ContainerStatus;
            }

            purchaseOrder.Items.Add(newItem);
            return newItem;
        }
    }
}
