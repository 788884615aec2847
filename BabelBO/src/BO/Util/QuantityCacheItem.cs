/*
 * Represents one row of quantity data for display through IProductItem, built from inquiry values,
 * a scanned container or a delivery item. Each constructor copies material, status, description,
 * units, volume and storage data once. After that, only Status, MatNr, the Actual, Ordered and
 * Additional quantities and the container list can change. Display properties read these fields,
 * show quantities without needless decimals and translate the status through the resource manager.
 */
using System;
using System.Collections.Generic;
namespace Vallalor.Babel.BO.Util
{
    ///<summary>
    ///QuantityCacheItem class
    ///</summary>
    public class QuantityCacheItem : IProductItem
    {
        string matNr;
        decimal ordered = 0;
        decimal actual = 0;
        string description = string.Empty;
        string salesUnit = string.Empty;
        string volume = string.Empty;
        string volumeUnit = string.Empty;
        bool isCustomerOwned = false;
        decimal additional = 0;
        /// <summary>
        /// Containers attached to this row; the Container property returns and replaces this list
        /// itself, not a copy.
        /// </summary>
        List<IContainer> additionalContainer = new List<IContainer>();
        Status status;
        bool isContainerProduct;
        /// <summary>
        /// Taken from the application context when the object is created; DisplayedStatus reads its
        /// strings.
        /// </summary>
        private Interface.IBabelResourceManager manager = Babel.BabelAppContext.BabelContext.BabelResourceManager;

        private string stockType = string.Empty;
        private string storageLocation = string.Empty;
        private string containerType = string.Empty;

        /// <summary>
        /// for Inqueries
        /// </summary>
        public QuantityCacheItem(string matNr, string status, decimal quantity,
            string description, string salesUnit, string volume, string volumeUnit,
            bool isCustomerOwned, string stockType, string storageLocation, string containerType, bool isContainerProduct)
        {
            // Inquiry rows take the given quantity as the ordered quantity, while the actual
            // quantity starts at 0.
            ordered = quantity;
            this.matNr = matNr;
            this.status = new Status(status);
            this.description = description;
            this.salesUnit = salesUnit;
            this.volume = volume;
            this.volumeUnit = volumeUnit;
            this.isCustomerOwned = isCustomerOwned;
            this.stockType = stockType;
            this.storageLocation = storageLocation;
            this.containerType = containerType;
            this.isContainerProduct = isContainerProduct;
        }

        /// <summary>
        /// for Container
        /// </summary>
        public QuantityCacheItem(IContainer container)
        {
            // A container counts as nothing ordered, and IsFull chooses between its full and empty
            // material and product.
            this.ordered = 0;
            this.matNr = container.IsFull ? container.MatNrFull : container.MatNrEmpty;
            this.status = new Status(container);   
            Product product = container.IsFull ? container.FullProduct : container.EmptyProduct;
            this.description = product.GetProductDescription().Description;
            this.salesUnit = product.SalesUnit;
            this.volume = product.Volum.ToString();
            this.volumeUnit = product.VolEh;
            this.isCustomerOwned = product.IsCustomerOwned;
            this.isContainerProduct = product.IsContainerProduct;
            this.stockType = container.StockType;
            this.storageLocation = container.StorageLoc;
            this.isCustomerOwned = product.IsCustomerOwned;
            this.containerType = product.ContainerType;
        }

        /// <summary>
        /// for Untracked
        /// </summary>
        public QuantityCacheItem(DeliveryItem item)
        {
            // The ordered quantity, displayed values and owner flag come from the delivery item,
            // and product data comes from its Product.
            this.ordered = item.QuantityOrdered;          
            this.matNr = item.MatNr;
            this.status = new Status(item);
            this.description = item.Product.GetProductDescription().Description;
            this.salesUnit = item.Product.SalesUnit;
            this.volume = item.Product.Volum.ToString();
            this.volumeUnit = item.Product.VolEh;
            this.stockType = item.DisplayedStockType;
            this.storageLocation = item.DisplayedStorageLocation;
            this.isCustomerOwned = item.IsCustomerOwned;
            this.isContainerProduct = item.Product.IsContainerProduct;
            this.containerType = item.DisplayedContainerType;
        }

        /// <summary>
        /// Status can be replaced, and DisplayedStatus always reads the current value.
        /// </summary>
        public Status Status
        {
            get { return status; }
            set { status = value; }
        }

        public string MatNr
        {
            get { return matNr; }
            set { matNr = value; }
        }

        public decimal Actual
        {
            get { return actual; }
            set { actual = value; }
        }

        public decimal Ordered
        {
            get { return ordered; }
            set { ordered = value; }
        }

        public decimal Additional
        {
            get { return additional; }
            set { additional = value; }
        }

        public List<IContainer> Container
        {
            get { return additionalContainer; }
            set { additionalContainer = value; }
        }

        #region IProductItem Members

        /// <summary>
        /// Every row asks for all display columns.
        /// </summary>
        public DisplayType DisplayType
        {
            get { return DisplayType.All; }
        }

        public string DisplayedDescription
        {
            get { return description; }
        }

        public string DisplayedMaterialNumber
        {
            get { return matNr; }
        }

        public decimal DisplayedQuantityActual
        {
            get {
                // A fractional value is returned unchanged. A whole value passes through
                // Math.Truncate, which drops trailing decimal zeros, so 5.00 is shown as 5 while
                // 2.50 stays 2.50.
                if (actual != Math.Truncate(actual))
                    return actual;
                return Math.Truncate(actual);
            }
        }

        public decimal DisplayedQuantityOrdered
        {
            get
            {
                // Follows the same rule as DisplayedQuantityActual: 3.000 becomes 3, while 1.5 is
                // returned as it is.
                if (ordered != Math.Truncate(ordered))
                    return ordered;
                return Math.Truncate(ordered);
            }
        }

        public string DisplayedSalesUnit
        {
            get { return salesUnit; }
        }

        public string DisplayedStatus
        {
            get {
                // Shows the resource string "FULL" for a full status and "EMPTY" for every other
                // status.
                if (status.IsFull)
                    return manager.GetString("FULL");
                else
                    return manager.GetString("EMPTY");
            }
        }

        public string DisplayedVolume
        {
            get { return volume; }
        }

        public string DisplayedVolumeUnit
        {
            get { return volumeUnit; }
        }

        public bool IsCustomerOwned
        {
            get { return isCustomerOwned; }
        }

        public bool IsContainerProduct
        {
            get { return isContainerProduct; }
        }

        /// <summary>
        /// Fixed answers: a row never reports an error, always counts as modified and ignores
        /// attempts to clear that flag.
        /// </summary>
        public bool IsError
        {
            get { return false; }
        }

        public bool Modified
        {
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// The only display property callers can freely set; nothing in this class reads it.
        /// </summary>
        public bool DetailsDisplayed
        { get; set; }

        /// <summary>
        /// Item type, sales order and sales order item have no source here and are always empty.
        /// </summary>
        public string DisplayedItemType
        {
            get { return string.Empty; }
        }

        public string DisplayedStockType
        {
            get { return stockType; }
        }

        public string DisplayedStorageLocation
        {
            get { return storageLocation; }
        }
        public string DisplayedContainerType
        {
            get { return containerType; }
        }
        public string DisplayedSalesOrder
        {
            get { return string.Empty; }
        }

        public string DisplayedSalesOrderItem
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
