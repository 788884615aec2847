using System;
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Goods movement item.
    /// </summary>
    public class GMItem : AItem, IItem, IProductItem
    {
        /// <summary>
        /// Stock-type code written to CONTAINERSTATUS for full containers; Accepts compares it with
        /// the container's Status, and DisplayedStatus shows FULL only for this value.
        /// </summary>
        public const string STOCK_TYPE_FULL = "02";
        /// <summary>
        /// Code for empty containers. DisplayedStatus shows any code other than STOCK_TYPE_FULL as
        /// EMPTY.
        /// </summary>
        public const string STOCK_TYPE_EMPTY = "01";

        private ZMCT_S_GM_ITEM_SOAP data;
        private Product product;
        
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        /// <summary>
        /// Constructor for goods movement item used for returns.
        /// </summary>
        /// <param name="itemNr">Item number created in GMTransaction Class.</param>
        /// <param name="matNr">Material number as found in Material.XLS file.</param>
        /// <param name="isFull">Container status.</param>
        /// <param name="batchNumber">valve_number.</param>
        /// <param name="aufNr">sales order.</param>
        /// <param name="posNr">sales order item.</param>
        public GMItem(int itemNr, string matNr, bool isFull, string batchNumber, string aufNr, string posNr)
        {
            // Every property reads or writes this record, so it must be created before any setter
            // below runs.
            data = new ZMCT_S_GM_ITEM_SOAP();
            ItemNumber = itemNr.ToString();
            // The MatNr setter also replaces product with the session lookup for this number.
            MatNr = matNr;
            ContainerStatus = isFull ? STOCK_TYPE_FULL : STOCK_TYPE_EMPTY;
            BatchNumber = batchNumber;
            SalesOrder = aufNr;
            SalesOrderItem = posNr;

            //Default values
            CorrespondingMatnr = String.Empty;
            OrderId = String.Empty;
            GlAccount = String.Empty;
        }

        /// <summary>
        /// Constructor for goods movement item used for returns.
        /// </summary>
        /// <param name="itemNr">Item number created in GMTransaction Class.</param>
        /// <param name="matNr">Material number as found in Material.XLS file.</param>
        /// <param name="isFull">Container status.</param>
        /// <param name="batchNumber">valve_number.</param>
        /// <param name="aufNr">sales order.</param>
        /// <param name="posNr">sales order item.</param>
        /// <param name="storageloc">storage location</param>
        public GMItem(int itemNr, string matNr, bool isFull, string batchNumber, string aufNr, string posNr, string storageloc)
        {
            data = new ZMCT_S_GM_ITEM_SOAP();
            ItemNumber = itemNr.ToString();
            MatNr = matNr;
            ContainerStatus = isFull ? STOCK_TYPE_FULL : STOCK_TYPE_EMPTY;
            BatchNumber = batchNumber;
            SalesOrder = aufNr;
            SalesOrderItem = posNr;
            StorageLocation = storageloc;
            //Default values
            CorrespondingMatnr = String.Empty;
            OrderId = String.Empty;
            GlAccount = String.Empty;
        }

        /// <summary>
        /// Constructor for goods movement item used for deliveries.
        /// </summary>
        /// <param name="itemNr"><see cref="GMTransaction"/>.</param>
        /// <param name="product">Product of this item; its fill state gives the container status.</param>
        /// <param name="batchNumber">valve_number.</param>
        /// <param name="aufNr">sales order.</param>
        /// <param name="posNr">sales order item.</param>
        public GMItem(int itemNr, Product product, string batchNumber, string aufNr, string posNr)
        {
            data = new ZMCT_S_GM_ITEM_SOAP();
            ItemNumber = itemNr.ToString();
            // Setting MatNr has already assigned product from the session here, so this.product is
            // null only when the session has no entry for the number.
            MatNr = product.ProductNumber;
            if (this.product == null)
            {
                // The product passed in is used only as a fallback when the session lookup gave
                // nothing.
                this.product = product;
            }

            ContainerStatus = product.IsFull ? STOCK_TYPE_FULL : STOCK_TYPE_EMPTY;
            BatchNumber = batchNumber;
            SalesOrder = aufNr;
            SalesOrderItem = posNr;

            //Default values
            CorrespondingMatnr = String.Empty;
            OrderId = String.Empty;
            GlAccount = String.Empty;
        }

        private GMItem(ZMCT_S_GM_ITEM_SOAP data)
        {
            // Wraps an existing record and leaves product unset, so the Displayed members that
            // read product need it assigned first.
            this.data = data;
        }

        /// <summary>
        /// Determines, if the <see cref="IContainer"/> aggrees with this goods movement item.
        /// <param name="container"><see cref="IContainer"/> to be queried.</param>
        /// <returns>Boolean, whether <see cref="IContainer"/> aggrees with this movement item or not.</returns>
        /// </summary>
        public bool Accepts(IContainer container)
        {
            //check if container status is similar to item's, or if it is a pallet (since the method will be performed from a bunch)
            if (!ContainerStatus.Equals(container.Status) && !(container is Pallet) && !(container is GenericContainer))
            {
                return false;
            }
            //check if material number is similar to item's
            if (!MatNr.Equals(container.IsFull ? container.MatNrFull : container.MatNrEmpty))
            {
                return false;
            }
            //check if sales order is similar to item's
            if (!SalesOrder.Equals(container.AufNr) || !SalesOrderItem.Equals(container.PosNr))
            {
                return false;
            }
            //check if valve_number is similar to item's
            if (container is Cylinder)
            {
                if (!BatchNumber.Equals(((Cylinder)container).BatchNumber))
                {
                    return false;
                }
            }
            else if (container is Bundle)
            {
                if (!BatchNumber.Equals(((Bundle)container).BatchNumber))
                {
                    return false;
                }
            }

            //check if storage location matches
            if (!container.StorageLoc.Equals(StorageLocation))
            {
                return false;
            }

            //if previous checks passed, then the container fits in this movement item and can be added
            return true;
        }

        /// <summary>
        /// Determines, if the <see cref="IUntracked"/> aggrees with this goods movement item for the given batch number.
        /// </summary>
        /// <param name="untracked"><see cref="IUntracked"/> to be queried.</param>
        ///  <param name="batchnumber">batch number of given <see cref="IUntracked"/>.</param>
        /// <returns>Boolean, whether <see cref="IUntracked"/> aggrees with this movement item or not.</returns>
        public bool Accepts(IUntracked untracked, string batchNumber)
        {
            // Matching here uses only material and batch; status, sales order and storage location
            // are not checked.
            if (!MatNr.Equals(untracked.Product.ProductNumber) || !BatchNumber.Equals(batchNumber))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the given <see cref="IContainer"/> to the list of picked <see cref="IContainer"/> of this goods movement item.
        /// </summary>
        /// <param name="container"><see cref="IContainer"/> to be added.</param>
        public override void AddPickedContainer(IContainer container)
        {
            // The base call comes first so that PickedContainerCount already includes the new
            // container.
            base.AddPickedContainer(container);

            // An ice bin holding this item's material adds its filled amount, e.g. two bins of 2.5
            // give 5.0.
            if (container is IceBin && MatNr.Equals(((IceBin)container).ContentMatNr))
            {
                QuantityActual += ((IceBin)container).ActualAmount;
            }
            else
            {
                // Any other container sets the quantity to the picked count, e.g. three picked
                // containers give 3; this replaces any amount summed from ice bins.
                QuantityActual = PickedContainerCount;
            }
        }

        /// <summary>
        /// Removes the given <see cref="IContainer"/> from the list of picked <see cref="IContainer"/> of this goods movement item.
        /// </summary>
        /// <param name="container"> <see cref="IContainer"/> to be removed.</param>
        public override void RemovePickedContainer(IContainer container)
        {
            // The base call comes first so that PickedContainerCount already excludes the removed
            // container.
            base.RemovePickedContainer(container);

            if (container is IceBin && MatNr.Equals(((IceBin)container).ContentMatNr))
            {
                // Subtracts the same amount that AddPickedContainer added for a matching ice bin.
                QuantityActual -= ((IceBin)container).ActualAmount;
            }
            else
            {
                // Sets the quantity to the picked count after removal, e.g. three containers minus
                // one gives 2.
                QuantityActual = PickedContainerCount;
            }
        }

        #region Properties
        public ZMCT_S_GM_ITEM_SOAP itemData
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }

        }
        /// <summary>
        /// Batch number of this goods movement item.
        /// </summary>
        public string BatchNumber
        {
            get
            {
                return data.BATCH;
            }
            set
            {
                data.BATCH = value;
            }
        }

        /// <summary>
        /// Status of container/stock type for this movement item.
        /// </summary>
        public string ContainerStatus
        {
            get
            {
                return data.CONTAINERSTATUS;
            }
            set
            {
                data.CONTAINERSTATUS = value;
            }
        }

        /// <summary>
        /// Material number of this movement item.
        /// </summary>
        public string MatNr
        {
            get
            {
                return data.MATERIAL;
            }
            set
            {
                data.MATERIAL = value;
                product = session.GetProduct(value);
            }
        }


        /// <summary>
        /// Move material number of this movement item.
        /// </summary>
        public string MoveMatNr
        {
            get
            {
                return data.MOVE_MAT;
            }
            set
            {
                data.MOVE_MAT = value;
            }
        }

        /// <summary>
        /// Move Plant of this movement item.
        /// </summary>
        public string MovePlant
        {
            get
            {
                return data.MOVE_PLANT;
            }
            set
            {
                data.MOVE_PLANT = value;
            }
        }

        /// <summary>
        /// Move Store Loc of this movement item.
        /// </summary>
        public string MoveStoreLoc
        {
            get
            {
                return data.MOVE_STLOC;
            }
            set
            {
                data.MOVE_STLOC = value;
            }
        }

        /// <summary>
        /// Move Type of this movement item.
        /// </summary>
        public string MoveType
        {
            get
            {
                return data.MOVE_TYPE;
            }
            set
            {
                data.MOVE_TYPE = value;
            }
        }

        /// <summary>
        /// Plant of this movement item.
        /// </summary>
        public string Plant
        {
            get
            {
                return data.PLANT;
            }
            set
            {
                data.PLANT = value;
            }
        }

        

        /// <summary>
        /// Sales order item of this goods movement item.
        /// </summary>
        public string SalesOrderItem
        {
            get
            {
                return data.S_ORD_ITEM;
            }
            set
            {
                data.S_ORD_ITEM = value;
            }
        }

        /// <summary>
        /// Sales order of this goods movement item.
        /// </summary>
        public string SalesOrder
        {
            get
            {
                return data.SALES_ORD;
            }
            set
            {
                data.SALES_ORD = value;
            }
        }

        /// <summary>
        /// Stock type of this movement item.
        /// </summary>
        public string StockType
        {
            get
            {
                return data.STCK_TYPE;
            }
            set
            {
                data.STCK_TYPE = value;
            }
        }

        /// <summary>
        /// Storage location of this goods movement item.
        /// </summary>
        public string StorageLocation
        {
            get
            {
                return data.STGE_LOC;
            }
            set
            {
                data.STGE_LOC = value;
            }
        }

        /// <summary>
        /// Update flag of this goods movement item.
        /// </summary>
        public string UpdateFlag
        {
            get
            {
                return data.UPDATEFLAG;
            }
            set
            {
                data.UPDATEFLAG = value;
            }
        }
         
        /// <summary>
        /// CostCenter
        /// </summary>
        public string CostCenter
        {
            get
            {
                return data.COSTCENTER;
            }

            set
            {
                data.COSTCENTER = value;
            }
        }
        
        /// <summary>
        /// Spec Stock
        /// </summary>
        public string SpecStock
        {
            get
            {
                return data.SPEC_STOCK;
            }

            set
            {
                data.SPEC_STOCK = value;
            }
        }

        /// <summary>
        /// Vendor
        /// </summary>
        public string Vendor
        {
            get
            {
                return data.VENDOR;
            }

            set
            {
                data.VENDOR = value;
            }
        }      

        /// <summary>
        /// Corresponding material number.
        /// </summary>
        public string CorrespondingMatnr
        {
            get
            {
                // itemData returns the same record as data.
                return itemData.CORRESPONDING_MATNR;
            }
            set
            {
                itemData.CORRESPONDING_MATNR = value;
            }
        }

        /// <summary>
        /// Order id, e.g., for billing order items.
        /// </summary>
        public string OrderId
        {
            get
            {
                return data.ORDERID;
            }
            set
            {
                data.ORDERID = value;
            }
        }

        /// <summary>
        /// G/L account, e.g., for billing order items.
        /// </summary>
        public string GlAccount
        {
            get
            {
                return itemData.GL_ACCOUNT;
            }
            set
            {
                itemData.GL_ACCOUNT = value;
            }
        }

        /// <summary>
        /// Unit of measurement.
        /// </summary>
        public string Unit
        {
            // Write-only; the unit is sent in ENTRY_UOM and is never read back here.
            set
            {
                itemData.ENTRY_UOM = value;
            }
        }

        /// <summary>
        /// Actual quantity for iceBin differs from quantity.
        /// </summary>
        public decimal QuantityActual
        {
            get
            {
                return data.ENTRY_QNT;
            }

            set
            {
                data.ENTRY_QNT = value;
            }
        }

        /// <summary>
        /// Number of this item.
        /// </summary>
        public string ItemNumber
        {
            get
            {
                return data.ITEM_NUMBER;
            }
            set
            {
                data.ITEM_NUMBER = value;
            }
        }

        /// <summary>
        /// Returns the <see cref="DisplayType"/> of this goods movement item, which is always customer owned.
        /// </summary>
        public DisplayType DisplayType
        {
            get
            {
                return DisplayType.CustomerOwned;
            }
        }

        /// <summary>
        /// Returns the description of <see cref="Product"/> of this goods movement item.
        /// <seealso cref="Product.GetProductDescription()"/>
        /// </summary>
        public string DisplayedDescription
        {
            get
            {
                return product.GetProductDescription().Description;
            }
        }

        /// <summary>
        /// Returns the material number of <see cref="Product"/> of this goods movement item.
        /// </summary>
        public string DisplayedMaterialNumber
        {
            get
            {
                return MatNr;
            }
        }

        /// <summary>
        /// Returns the sum of quantities of <see cref="IContainer"/> picked for this goods movement item.
        /// </summary>
        public decimal DisplayedQuantityActual
        {
            get
            {
                // Whole values are truncated to drop trailing scale, e.g. 3.000 shows as 3;
                // fractional values such as 2.5 are returned as they are.
                if (QuantityActual != decimal.Truncate(QuantityActual))
                {
                    return QuantityActual;
                }
                else
                {
                    return decimal.Truncate(QuantityActual);
                }
                
            }
        }

        /// <summary>
        /// Returns the constant 0 for compliance reasons.
        /// </summary>
        public decimal DisplayedQuantityOrdered
        {
            get
            {
                return new Decimal(0);
            }
        }

        /// <summary>
        /// Returns the unit of measurement of <see cref="Product"/> of this goods movement item.
        /// </summary>
        public string DisplayedSalesUnit
        {
            get
            {
                return product.GetUnitDescription();
            }
        }

        /// <summary>
        /// Returns the text for status defined by <see cref="ContainerStatus"/> of this movement item.
        /// </summary>
        public string DisplayedStatus
        {
            get
            {
                // Only STOCK_TYPE_FULL maps to FULL; any other code, including unknown ones, shows
                // as EMPTY.
                if (ContainerStatus.Equals(GMItem.STOCK_TYPE_FULL))
                {
                    return manager.GetString("FULL");
                }

                return manager.GetString("EMPTY");
            }
        }

        /// <summary>
        /// Returns the volume of <see cref="Product"/> of this goods movement item.
        /// </summary>
        public string DisplayedVolume
        {
            get
            {
                return product.Volum.ToString();
            }
        }

        /// <summary>
        /// Returns the volume unit of <see cref="Product"/> of this goods movement item.
        /// </summary>
        public string DisplayedVolumeUnit
        {
            get
            {
                return product.VolEh;
            }
        }

        /// <summary>
        /// Returns the <see cref="isCustomerOwned"/> property of <see cref="Product"/> of this goods movement item.
        /// </summary>
        public bool IsCustomerOwned
        {
            get
            {
                return product.IsCustomerOwned;
            }
        }

        /// <summary>
        /// Returns the <see cref="isContainerProduct"/> of <see cref="Product"/> of this goods movement item.
        /// </summary>
        public bool IsContainerProduct
        {
            get
            {
                return product.IsContainerProduct;
            }
        }

        /// <summary>
        /// Property does not make sense for a goods movement item - exists for compliance reasons.
        /// </summary>
        public bool IsError
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Property does not make sense for a goods movement item - exists for compliance reasons.
        /// </summary>
        public bool Modified
        {
            get
            {
                return true;
            }
            set
            {
                //Not useful for AItem. Only for compability with GuiObject
            }
        }

        /// <summary>
        /// Property does not make sense for a goods movement item - exists for compliance reasons.
        /// </summary>
        public bool DetailsDisplayed
        {
            get;
            set;
        }
        /// <summary>
        /// Empty string for compliance reasons.
        /// </summary>
        public string DisplayedItemType
        {
            get
            { return String.Empty; }
        }
        /// <summary>
        /// Returns the stock type for this movement item.
        /// </summary>
        public string DisplayedStockType
        {
            get
            {
                return StockType;
            }
        }

        /// <summary>
        /// Returns the storage location for this movement item.
        /// </summary>
        public string DisplayedStorageLocation
        {
            get
            {
                return StorageLocation;
            }
        }

        /// <summary>
        /// Returnst the container type for the <see cref="Product"/> of this movement item.
        /// </summary>
        public string DisplayedContainerType
        {
            get
            {
                return product.ContainerType;
            }
        }

        /// <summary>
        /// Returns the sales order.
        /// </summary>
        public string DisplayedSalesOrder
        {
            // Leading zeros are cut for display only; Accepts still compares the full values.
            get { return StringUtil.CutLeadingZeros(SalesOrder); }
        }

        /// <summary>
        /// Returns the sales order item.
        /// </summary>
        public string DisplayedSalesOrderItem
        {
            get { return StringUtil.CutLeadingZeros(SalesOrderItem); }
        }
        #endregion
    }
}
