using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.DataAccess;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// A InventoryItem encapsulates a inventoryItem-object from the SAP-system.
    /// </summary>
    public class InventoryItem : AItem, IItem, IProductItem {
        /// <summary>
        /// Every quantity and identifier below reads and writes this record directly, so changes
        /// made here are what the record carries.
        /// </summary>
        private ZMCT_S_INVENTORYITEM inventoryItemData;
        private bool show; //used in detail-screen, if one or more containers are scanned > item is shown
        private bool showErrors; //used in details-screen, if one or more errors exist > an better error-view is shown
        private bool modified;
        private bool errorsModified;
        private decimal quantityActualError;
        /// <summary>
        /// Wrongly scanned containers with their errors. Correctly scanned ones are kept in the
        /// base class list.
        /// </summary>
        private List<IncorrectContainer> incorrectContainer = new List<IncorrectContainer>();
        private BabelSession session = BabelSession.Instance;
        private Product product;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inventoryItemData"></param>
        public InventoryItem(ZMCT_S_INVENTORYITEM inventoryItemData) {
            this.inventoryItemData = inventoryItemData;
            // The product is looked up once here and again whenever MatNr is set. The display
            // properties read it without a null check.
            this.product = session.GetProduct(inventoryItemData.MATERIAL);
        }

        /// <summary>
        /// constructore for MDM only
        /// </summary>
        public InventoryItem() {
            // No product is looked up here, so the display properties that use the product only
            // work after MatNr has been set.
            this.inventoryItemData = new ZMCT_S_INVENTORYITEM();
        }

        /// <summary>
        /// Return wraped ZMCT_S_INVENTORYITEM
        /// </summary>
        public ZMCT_S_INVENTORYITEM ItemData {
            get {
                return this.inventoryItemData;
            }
        }

        /// <summary>
        /// Return the status of the item.
        /// Possible values 01 (empty) and 02 (full)
        /// </summary>
        public string Status {
            get {
                return inventoryItemData.CONTAINERSTATUS;
            }
        }

        /// <summary>
        /// Returns true if this item is filled and false if not.
        /// </summary>
        public bool NeedsFull {
            get {
                // The comparison is written with the literal first, so a null status gives false
                // instead of throwing.
                return "02".Equals(Status);
            }
        }

        /// <summary>
        /// Returns true, if the item should be shown to the user.
        /// Container will be hided after the scan process is finished.
        /// </summary>
        public bool Show {
            get {
                return this.show;
            }            
        }

        /// <summary>
        /// Returns true, if the some error-message should be shown (maybe an container is scanned)
        /// </summary>
        public bool ShowErrors {
            get {
                return this.showErrors;
            }
        }

        /// <summary>
        /// Returns true, if the item is modified
        /// </summary>
        public bool IsModified {
            get {
                return this.modified;
            }
            set {
                this.modified = value;
            }
        }

        /// <summary>
        /// Returns true, if the error-settings for this item are modified.
        /// </summary>
        public bool IsErrorsModified {
            get {
                return this.errorsModified;
            }
            set {
                this.errorsModified = value;
            }
        }

        /// <summary>
        /// Returns the number of incorrect container, instead of this properity.
        /// </summary>
        public int PickedIncorrectContainerCount {
            get {
                return incorrectContainer.Count;
            }
        }

        /// <summary>
        /// Returns the actual quantity.
        /// </summary>
        public decimal QuantityActual {
            get {
                return inventoryItemData.QUANTITY;
            }
            set {
                this.inventoryItemData.QUANTITY = value;
            }
        }

        /// <summary>
        /// Returns the actual error-quantity.
        /// </summary>
        public decimal QuantityActualError {
            get {
                return quantityActualError;
            }
            set {
                this.quantityActualError = value;
            }
        }

        /// <summary>
        /// Returns the item number.
        /// </summary>
        public string ItemNumber {
            get {
                return this.inventoryItemData.ITEM;
            }
            set {
                this.inventoryItemData.ITEM = value;
            }
        }

        /// <summary>
        /// Returns the material number.
        /// </summary>
        public string MatNr {
            get {
                return this.inventoryItemData.MATERIAL;
            }
            set {
                this.inventoryItemData.MATERIAL = value;
                this.product = session.GetProduct(value);
            }
        }

        /// <summary>
        /// Returns the batch.
        /// </summary>
        public string Batch {
            get {
                return this.inventoryItemData.BATCH;
            }
            set {
                this.inventoryItemData.BATCH = value;
            }
        }

        /// <summary>
        /// Returns the physical inventory.
        /// </summary>
        public string PhysInventory {
            get {
                return this.inventoryItemData.PHYSINVENTORY;
            }
            set {
                this.inventoryItemData.PHYSINVENTORY = value;
            }
        }

        /// <summary>
        /// Returns the sales order item.
        /// </summary>
        public string SalesOrderItem {
            get {
                return inventoryItemData.S_ORD_ITEM;
            }
            set {
                this.inventoryItemData.S_ORD_ITEM = value;
            }
        }

        /// <summary>
        /// Returns the sales order.
        /// </summary>
        public string SalesOrder {
            get {
                return inventoryItemData.SALES_ORD;
            }
            set {
                this.inventoryItemData.SALES_ORD = value;
            }
        }

        /// <summary>
        /// Returns the special stock indicator
        /// </summary>
        public string SpecialStockIndicator {
            get {
                return this.inventoryItemData.SPEC_STOCK;
            }
            set {
                this.inventoryItemData.SPEC_STOCK = value;
            }
        }

        /// <summary>
        /// Returns the stock type.
        /// </summary>
        public string StockType {
            get {
                return this.inventoryItemData.STOCK_TYPE;
            }
            set {
                this.inventoryItemData.STOCK_TYPE = value;
            }
        }

        /// <summary>
        /// Returns the zero count.
        /// </summary>
        public string ZeroCount {
            get {
                return this.inventoryItemData.ZERO_COUNT;
            }
            set {
                this.inventoryItemData.ZERO_COUNT = value;
            }
        }

        /// <summary>
        /// Add a container to this item.
        /// This container will be added to the correct or incorrect container-list depending on the given error.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="error"></param>
        public void AddPickedContainer(IContainer container, InventoryError error) {
            if (error.NoError) {
                // A bin holding this item's own material adds its ActualAmount to the quantity.
                // Any other correct container is counted as one piece, so the quantity becomes the
                // number of picked containers.
                if (container is IceBin && MatNr.Equals(((IceBin)container).ContentMatNr)) {
                    QuantityActual += ((IceBin)container).ActualAmount;
                } else {
                    AddPickedContainer(container);
                    // This overwrites the quantity instead of adding to it, so an amount added
                    // earlier from a bin is lost once a piece container is picked.
                    QuantityActual = PickedContainer.Count;
                }

                // A correct scan clears the error view, and an error scan clears the normal view,
                // so only the latest scan decides which view is shown.
                this.show = true;
                this.modified = true;
                this.showErrors = false;
                this.errorsModified = false;
            } else {
                // The type code is checked here instead of "is IceBin", so the cast only works if
                // every container of type "04" is an IceBin.
                if ("04".Equals(container.ContainerType) && MatNr.Equals(((IceBin)container).ContentMatNr)) {
                    QuantityActualError += ((IceBin)container).ActualAmount;
                } else {
                    this.incorrectContainer.Add(new IncorrectContainer(container, error));
                    // As with correct containers, the error quantity becomes a count of containers
                    // and replaces any bin amount added before.
                    QuantityActualError = incorrectContainer.Count;                    
                }
                this.show = false;
                this.modified = false;
                this.showErrors = true;
                this.errorsModified = true;
            }
        }

        /// <summary>
        /// Remove a container from this item.
        /// </summary>
        /// <param name="container"></param>
        public override void RemovePickedContainer(IContainer container) {
            base.RemovePickedContainer(container);
            
            // The quantity is recounted from the base list, so amounts added from bins are not
            // kept after a removal.
            QuantityActual = PickedContainerCount;
            foreach (IncorrectContainer incorrect in incorrectContainer) {
                if (incorrect.Container.Barcode.Equals(container.Barcode)) {
                    // Removing from the list while looping over it is only possible because of the
                    // break that follows straight after.
                    incorrectContainer.Remove(incorrect);
                    if ("04".Equals(container.ContainerType) && MatNr.Equals(((IceBin)container).ContentMatNr)) {
                        QuantityActualError -= ((IceBin)container).ActualAmount;
                    } else {
                        QuantityActualError = incorrectContainer.Count;                        
                    }
                    this.show = false; 
                    this.modified = false;
                    this.showErrors = true;
                    this.errorsModified = true;
                    break;
                }
            }
            
            // If no incorrect container was found, or the item had no errors before, the item
            // returns to the normal view.
            if (!showErrors) {
                this.show = true;
                this.modified = true;
            }
        }

        /// <summary>
        /// Returns true, if one or more correct or incorrect container is already picked for this item.
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        public override bool ContainerIsAlreadyPicked(IContainer container) {
            // Incorrect containers are checked first, so a barcode counts as already picked on
            // either list.
            foreach (IncorrectContainer incorrect in incorrectContainer) {
                if (container.Barcode.Equals(incorrect.Container.Barcode)) {
                    return true;                    
                }
            }
            return base.ContainerIsAlreadyPicked(container);
        }

        /// <summary>
        /// Return the incorrect picked container with the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IContainer GetIncorrectContainer(int index) {
            return incorrectContainer[index].Container;
        }


        /// <summary>
        /// Retrun the error holdes by this IncorrectContainer using the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte GetIncorrectContainerError(int index) {
            return incorrectContainer[index].Error.ErrorCode;
        }

        /// <summary>
        /// Clears all correct and incorrect container and sets the QantityActual to zero.
        /// </summary>
        public override void ClearPickedItems() {
            // Only the quantity is reset here. The error quantity, the incorrect containers and
            // the show flags stay as they are.
            base.ClearPickedItems();
            QuantityActual = 0;
        }

        /// <summary>
        /// This adds a mass-product amount, which may be negative. The total is clamped at zero, so
        /// with 3 on hand, adding -5 gives 0.
        /// </summary>
        internal void addMassproductQuantity(decimal amount) {
            QuantityActual = QuantityActual + amount;
            if (this.QuantityActual < 0) {
                this.QuantityActual = 0;
            }
            this.show = true;
            this.modified = true;
            this.showErrors = false;
            this.errorsModified = false;
        }

        #region IItem-members

        public DisplayType DisplayType {
            get { return DisplayType.Errors; }
        }

        public string DisplayedDescription {
            get {
                try {
                    // Any failure in the lookup, including a missing product, is swallowed and
                    // shown as an empty description.
                    return product.GetProductDescription().Description;
                } catch {
                }
                return string.Empty;
            }
        }

        public string DisplayedMaterialNumber {
            get { return this.MatNr; }
        }

        public decimal DisplayedQuantityActual {
            get {
                // Correct and error quantities are shown together. A whole number drops its
                // decimal places, so 4.000 shows as 4 while 2.5 stays 2.5.
                decimal quantityActual = this.QuantityActual + this.QuantityActualError;
                if (quantityActual == Math.Truncate(quantityActual)) {
                    return Math.Truncate(quantityActual);
                }
                return quantityActual;
            }
        }

        /// <summary>
        /// Just return decimal(0) because for undergoing inventory quantity the ordered value has no meaning.
        /// </summary>
        public decimal DisplayedQuantityOrdered {
            get { return 0; }
        }

        public string DisplayedSalesUnit {
            get { return product.GetUnitDescription(); }
        }

        public string DisplayedStatus {
            get {
                // Unlike NeedsFull, this throws if the status is null. Any status other than "02"
                // shows as empty.
                if (this.Status.Equals("02")) {
                    return manager.GetString("FULL");
                }
                return manager.GetString("EMPTY");
            }
        }

        public string DisplayedVolume {
            get { return product.Volum.ToString(); }
        }

        public string DisplayedVolumeUnit {
            get { return product.VolEh; }
        }

        public bool IsCustomerOwned {
            get { return this.product.IsCustomerOwned; }
        }

        public bool IsContainerProduct {
            get { return this.product.IsContainerProduct; }
        }

        public bool IsError {
            get { return this.ShowErrors; }
        }

        public bool Modified {
            get { return this.IsModified || this.IsErrorsModified; }
            // Setting this changes both flags together, but reading it only needs one of the two
            // to be set.
            set {
                this.IsErrorsModified = value;
                this.IsModified = value;
            }
        }

        public bool DetailsDisplayed {
            get; set;
        }

        #region not needed in MCT
        public string DisplayedItemType {
            get { return String.Empty; }
        }

        public string DisplayedStockType {
            get { return this.StockType; }
        }

        public string DisplayedStorageLocation {
            get { return String.Empty; }
        }

        public string DisplayedContainerType {
            get { return product.ContainerType; }
        }
        #endregion

        public string DisplayedSalesOrder {
            // The leading zeros of the stored number are removed for display only. The stored
            // value keeps them.
            get { return StringUtil.CutLeadingZeros(SalesOrder); }
        }

        public string DisplayedSalesOrderItem {
            get { return StringUtil.CutLeadingZeros(SalesOrderItem); }
        }

        #endregion

    }

    /// <summary>
    /// Holds an incorrect container with an error-message.
    /// 1. if an container with same product is scanned for this item
    /// 2. if an container with an other product is already scanned for another item
    /// 3. if more than the available quantity is scanned
    /// </summary>
    class IncorrectContainer {
        private IContainer container;
        private InventoryError error;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="container"></param>
        /// <param name="error"></param>
        public IncorrectContainer(IContainer container, InventoryError error) {
            this.container = container;
            this.error = error;
        }

        public IContainer Container {
            get { return this.container; }
        }


        public InventoryError Error {
            get { return this.error; }
        }

    }
}
