/*
 * Tracks what is unloaded for one product line and builds the SAP structures that report it. An
 * item comes either from a ZMCT_S_UNLOAD_ITEM row or from a product with an extra-load flag.
 * Expected containers and untracked quantities are registered first, raising the required
 * quantity. Scans then go through AddPickedContainer and AddPickedUntracked, raising the actual
 * quantity, with Requires and the Allows methods deciding whether a scan fits. The three
 * Get…SoapStructure methods finally turn the item, and the comparison of required against picked,
 * into output rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Config;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO {

    public class UnloadItem : IItem, IProductItem, IPickable {

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        /// <summary>
        /// Containers scanned for this item, in scan order; each adds 1 to quantityActual.
        /// </summary>
        private List<IContainer> pickedContainer = new List<IContainer>();
        /// <summary>
        /// Required containers keyed by CONTAINERID. The stored ZMCT_S_UNLOAD_ITEM_CONTAINER rows
        /// are handed back again in the container output.
        /// </summary>
        private Hashtable requiredContainer = new Hashtable();
        /// <summary>
        /// Expected untracked quantities; their QuantityDelivered fields record what has been
        /// scanned against them.
        /// </summary>
        private List<IUntracked> requiredUntracked = new List<IUntracked>();
        /// <summary>
        /// Untracked scans that matched no required entry. Each is held with Quantity 0 and the
        /// scanned amount in QuantityDelivered.
        /// </summary>
        private List<IUntracked> extraloadUntracked = new List<IUntracked>();

        private string itemNumber = string.Empty;
        private string matnr = string.Empty;
        /// <summary>
        /// "01" marks the item as empty and "02" as full, as IsEmpty and DisplayedStatus read it.
        /// </summary>
        private string status = "01";
        private Product product;
        private decimal quantityActual;
        private decimal quantityRequired;
        private bool isExtraload;

        public UnloadItem(ZMCT_S_UNLOAD_ITEM unloaditem) {
            product = session.GetProduct(unloaditem.MATNR);
            itemNumber = unloaditem.ITEM_NUMBER;
            // The material number is kept apart from the product, so MatNr and
            // DisplayedDescription still have a value without a product.
            matnr = unloaditem.MATNR;
            status = unloaditem.CONTAINERSTATUS;
        }

        public UnloadItem(Product product, string itemNumber, bool isExtraload) {
            this.product = product;
            this.itemNumber = itemNumber;
            this.isExtraload = isExtraload;
            matnr = product.ProductNumber;
            // A product-built item takes its status from the product: full products get "02", all
            // others "01".
            status = product.IsFull ? "02" : "01";
        }

        public Product Product {
            get {
                return product;
            }
        }

        public bool IsTrackedItem {
            get {
                // An item counts as tracked once any container is required or picked, even one
                // picked only as extra load.
                return requiredContainer.Keys.Count > 0 || pickedContainer.Count > 0;
            }
        }

        public bool IsExtraload {
            get {
                return isExtraload;
            }
        }

        public bool IsEmpty {
            get {
                return status.Equals("01");
            }
        }

        public int PickedContainerCount {
            get {
                return pickedContainer.Count;
            }
        }

        public decimal QuantityActual {
            get {
                return quantityActual;
            }
            set {
                quantityActual = value;
            }
        }

        public string ItemNumber {
            get {
                return itemNumber;
            }
            set {
                itemNumber = value;
            }
        }

        public string MatNr {
            get {
                return matnr;
            }
            set {
                matnr = value;
            }
        }

        public IContainer GetPickedContainer(int index) {
            if (pickedContainer.Count > index) {
                return pickedContainer[index];
            }
            return null;
        }

        public DisplayType DisplayType {
            get {
                return DisplayType.All;
            }
        }

        public string DisplayedDescription {
            get {
                // Falls back from the product description to the product number, and without a
                // product to the stored material number.
                if (Product != null) {
                    ProductDescription productDescription = Product.GetProductDescription();
                    if (productDescription != null) {
                        return productDescription.Description;
                    }
                    return Product.ProductNumber;
                }
                return MatNr;
            }
        }

        public string DisplayedMaterialNumber {
            get {
                return MatNr;
            }
        }

        public string DisplayedItemType {
            get {
                return string.Empty;
            }
        }

        public decimal DisplayedQuantityActual {
            get {
                // A whole value goes through decimal.Truncate, which drops its fractional digits,
                // so 5.00 is returned as 5 while 2.5 stays 2.5.
                if (quantityActual != decimal.Truncate(quantityActual)) {
                    return quantityActual;
                }
                return decimal.Truncate(quantityActual);
            }
        }

        public decimal DisplayedQuantityOrdered {
            get {
                if (quantityRequired != decimal.Truncate(quantityRequired)) {
                    return quantityRequired;
                }
                return decimal.Truncate(quantityRequired);
            }
        }

        public string DisplayedSalesUnit {
            get {
                return string.Empty;
            }
        }

        public string DisplayedStatus {
            get {
                // Any status other than "02" is shown as empty.
                if (status == "02") {
                    return manager.GetString("FULL");
                }
                return manager.GetString("EMPTY");
            }
        }

        public string DisplayedStockType {
            get {
                return string.Empty;
            }
        }

        public string DisplayedStorageLocation {
            get {
                return string.Empty;
            }
        }

        public string DisplayedVolume {
            get {
                return string.Empty;
            }
        }

        public string DisplayedVolumeUnit {
            get {
                return string.Empty;
            }
        }

        public string DisplayedContainerType {
            get {
                return product.ContainerType;
            }
        }

        public string DisplayedSalesOrder {
            get {
                return string.Empty;
            }
        }

        public string DisplayedSalesOrderItem {
            get {
                return string.Empty;
            }
        }

        public bool IsCustomerOwned {
            get {
                return product != null && product.IsCustomerOwned;
            }
        }

        public bool IsContainerProduct {
            get {
                return product != null && Product.IsContainerProduct;
            }
        }

        public bool IsError {
            get {
                return false;
            }
        }

        public bool Modified {
            get {
                // Always reports true; the setter ignores the value.
                return true;
            }
            set {
            }
        }

        public bool DetailsDisplayed { get; set; }

        /// <summary>
        /// Clears picked containers, delivered untracked quantities and extra-load untracked
        /// entries.
        /// </summary>
        public void ClearPickedItems() {
            // quantityActual is built only by the pick methods below, so it returns to 0 together
            // with the lists. Required containers and required untracked entries stay registered.
            quantityActual = 0;
            pickedContainer.Clear();
            extraloadUntracked.Clear();
            foreach (IUntracked untracked in requiredUntracked) {
                untracked.QuantityDelivered = 0;
            }
        }

        public void AddPickedContainer(IContainer container) {
            pickedContainer.Add(container);
            // Every call counts 1, so adding the same container twice counts it twice;
            // ContainerIsAlreadyPicked lets callers test first.
            quantityActual++;
        }

        public void RemovePickedContainer(IContainer container) {
            pickedContainer.Remove(container);
            quantityActual--;
        }

        public bool ContainerIsAlreadyPicked(IContainer container) {
            return pickedContainer.Contains(container);
        }

        public void AddRequiredContainer(ZMCT_S_UNLOAD_ITEM_CONTAINER unloadItemContainer) {
            // A repeated CONTAINERID is ignored, so each required container raises
            // quantityRequired by 1 only once.
            if (!requiredContainer.ContainsKey(unloadItemContainer.CONTAINERID)) {
                requiredContainer.Add(unloadItemContainer.CONTAINERID, unloadItemContainer);
                quantityRequired++;
            }
        }

        public void AddRequiredUntracked(IUntracked untracked) {
            requiredUntracked.Add(untracked);
            // Entries are not merged: two entries for the same product and batch both add their
            // Quantity.
            quantityRequired += untracked.Quantity;
        }

        public bool Requires(IContainer container) {
            return requiredContainer.ContainsKey(container.ContainerId);
        }

        public bool Requires(IUntracked untracked) {
            foreach (IUntracked item in requiredUntracked) {
                // Only the first entry with the same product and batch is checked. A positive scan
                // fits when the open amount covers it: Quantity 10 with 7 delivered leaves 3, so a
                // scan of 4 is refused. A zero or negative scan always fits a matching entry.
                if (item.ProductNumber.Equals(untracked.ProductNumber) && item.BatchNumber.Equals(untracked.BatchNumber)) {
                    return untracked.Quantity > 0 ? item.Quantity - item.QuantityDelivered >= untracked.Quantity : true;
                }
            }
            return false;
        }

        public void AddPickedUntracked(IUntracked untracked) {
            IUntracked toRemove = null;
            // A scan matching a required entry is booked there, and nothing else happens.
            foreach (IUntracked item in requiredUntracked) {
                if (item.ProductNumber.Equals(untracked.ProductNumber) && item.BatchNumber.Equals(untracked.BatchNumber)) {
                    AddUntracked(untracked, item);
                    return;
                }
            }
            // Otherwise the scan is booked on every matching extra-load entry. The last match is
            // remembered so it can be dropped once its delivered amount reaches 0.
            foreach (IUntracked item in extraloadUntracked) {
                if (item.ProductNumber.Equals(untracked.ProductNumber) && item.BatchNumber.Equals(untracked.BatchNumber)) {
                    AddUntracked(untracked, item);
                    toRemove = item;
                }
            }
            // With no match, a positive scan becomes a new extra-load entry: the passed object
            // itself is stored, with its Quantity moved to QuantityDelivered and then set to 0. A
            // negative scan without a match changes nothing.
            if (toRemove == null && untracked.Quantity > 0) {
                untracked.QuantityDelivered = untracked.Quantity;
                untracked.Quantity = 0;
                extraloadUntracked.Add(untracked);
                quantityActual += untracked.QuantityDelivered;
            }
            if (toRemove != null && toRemove.QuantityDelivered == 0) {
                extraloadUntracked.Remove(toRemove);
            }
        }

        private void AddUntracked(IUntracked source, IUntracked destination) {
            // Delivered amounts stop at 0. With 3 delivered, a source of -5 gives -2, so
            // quantityActual drops by 3 and delivered becomes 0. A source of 2 instead raises both
            // by 2.
            if (destination.QuantityDelivered + source.Quantity < 0) {
                quantityActual -= destination.QuantityDelivered;
                destination.QuantityDelivered = 0;
            } else {
                quantityActual += source.Quantity;
                destination.QuantityDelivered += source.Quantity;
            }
        }

        public List<string> GetRequiredBarcodes() {
            // Works on a clone so requiredContainer keeps its entries. Returns the barcodes of
            // required containers not yet picked, in hashtable order.
            Hashtable temp = requiredContainer.Clone() as Hashtable;
            List<string> result = new List<string>();
            foreach (IContainer container in pickedContainer) {
                if (temp.ContainsKey(container.ContainerId)) {
                    temp.Remove(container.ContainerId);
                }
            }
            foreach (object obj in temp.Values) {
                ZMCT_S_UNLOAD_ITEM_CONTAINER unloadContainer = obj as ZMCT_S_UNLOAD_ITEM_CONTAINER;
                result.Add(unloadContainer.BARCODE);
            }
            return result;
        }

        public List<string> GetExtraloadBarcodes() {
            List<string> result = new List<string>();
            foreach (IContainer container in pickedContainer) {
                // Picked containers without a matching required CONTAINERID are reported as extra
                // load.
                if (!Requires(container)) {
                    result.Add(container.Barcode);
                }
            }
            return result;
        }

        public bool AllowsContainerAsExtraload(IContainer container) {
            // The container's empty state must match the item's. The container's empty or full
            // material number, chosen by that state, must then equal this item's material number.
            if (container.IsEmpty.Equals(IsEmpty)) {
                string matnr = IsEmpty ? container.MatNrEmpty : container.MatNrFull;
                if (this.matnr.Equals(matnr)) {
                    return true;
                }
            }
            return false;
        }

        public bool AllowsUntrackedAsExtraload(IUntracked untracked) {
            return matnr.Equals(untracked.ProductNumber);
        }

        public ZMCT_S_UNLOAD_ITEM GetSoapStructure() {
            ZMCT_S_UNLOAD_ITEM result = new ZMCT_S_UNLOAD_ITEM();
            result.ITEM_NUMBER = this.itemNumber;
            result.MATNR = this.matnr;
            result.CONTAINERSTATUS = this.status;
            return result;
        }

        public List<ZMCT_S_UNLOAD_ITEM_CONTAINER> GetContainerSoapStructure() {
            List<ZMCT_S_UNLOAD_ITEM_CONTAINER> container = new List<ZMCT_S_UNLOAD_ITEM_CONTAINER>();
            // Hashtable.Clone copies only references, so the rows updated below are the same
            // objects held in requiredContainer and keep their new EXCEPT_STATUS.
            Hashtable temp = requiredContainer.Clone() as Hashtable;
            foreach (IContainer item in pickedContainer) {
                ZMCT_S_UNLOAD_ITEM_CONTAINER currentContainer = new ZMCT_S_UNLOAD_ITEM_CONTAINER();
                // Each picked container gives one row. Required and picked gets "3"; picked but
                // not required gets a new row with "2". Required containers left unpicked get "1"
                // in the second loop.
                if (temp.ContainsKey(item.ContainerId)) {
                    currentContainer = temp[item.ContainerId] as ZMCT_S_UNLOAD_ITEM_CONTAINER;
                    currentContainer.EXCEPT_STATUS = "3";       // Statische Daten im Containerstatus
                    temp.Remove(item.ContainerId);
                } else {
                    currentContainer.ITEM_NUMBER = itemNumber;
                    currentContainer.CONTAINERID = item.ContainerId;
                    currentContainer.BARCODE = item.Barcode;
                    currentContainer.EXCEPT_STATUS = "2";       // Statische Daten im Containerstatus
                    // The batch number is filled only for containers that implement IBatchable.
                    if (item is IBatchable) {
                        currentContainer.BATCHNUMBER = (item as IBatchable).BatchNumber;
                    }
                    currentContainer.TOURNUMBER = string.Empty;
                    currentContainer.DELIVERYNUMBER = string.Empty;
                    currentContainer.MOVEMENTNUMBER = string.Empty;
                }
                container.Add(currentContainer);
            }
            foreach (Object item in temp.Values) {
                ZMCT_S_UNLOAD_ITEM_CONTAINER currentContainerItem = item as ZMCT_S_UNLOAD_ITEM_CONTAINER;
                currentContainerItem.EXCEPT_STATUS = "1";       // Statische Daten im Containerstatus
                container.Add(currentContainerItem);
            }
            return container;
        }

        public List<ZMCT_S_UNLOAD_UNTRACK> GetUntrackedSoapStructure() {
            List<ZMCT_S_UNLOAD_UNTRACK> result = new List<ZMCT_S_UNLOAD_UNTRACK>();

            // Required entries come first, then extra-load entries, whose QUANTITY is 0 and whose
            // SCANNED_QUANTITY holds what was scanned.
            foreach (IUntracked item in requiredUntracked) {
                result.Add(GetUntrackedSoapStructure(item));
            }

            foreach (IUntracked item in extraloadUntracked) {
                result.Add(GetUntrackedSoapStructure(item));
            }

            return result;
        }

        private ZMCT_S_UNLOAD_UNTRACK GetUntrackedSoapStructure(IUntracked untracked) {
            ZMCT_S_UNLOAD_UNTRACK output = new ZMCT_S_UNLOAD_UNTRACK();
            output.MATNR = untracked.ProductNumber;
            output.BATCHNUMBER = untracked.BatchNumber;
            output.QUANTITY = untracked.Quantity;
            // The unit comes from the product's sales unit, so each untracked entry needs its
            // product.
            output.UNIT = untracked.Product.SalesUnit;
            output.SCANNED_QUANTITY = untracked.QuantityDelivered;
            return output;
        }
    }
}
