/*
 * Holds one inventory's number, storage location, stock type, container status, fiscal year, item
 * list, picked flag and two caller-set item slots. It serves as an IDeliverable that is never
 * loaded or updated. The integer passed at construction becomes a byte mask that GetCofiguredError
 * hands to each new InventoryError, so only the errors enabled in that mask get recorded.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO {
    public class Inventory : IDeliverable {
        string inventoryNumber;
        List<IItem> inventoryItems;
        string storageLocation;
        string stockType;
        string status;
        string fiscalYear;

        InventoryItem currentItem;
        InventoryItem iceBinContentItem;

        bool picked;

        byte config;

        InventoryError error = null;

        public Inventory(string inventoryNumber, string storageLocation, 
            string stockType, string status, string fiscalYear, int config) {

            this.fiscalYear = fiscalYear;
            this.storageLocation = storageLocation;
            this.stockType = stockType;
            this.status = status;
            this.inventoryNumber = inventoryNumber;
            // Convert.ToByte throws OverflowException for values outside 0 to 255, so the mask
            // must fit in one byte.
            this.config = Convert.ToByte(config);
        }

        #region IDeliverable Members

        public string Number {
            get { return inventoryNumber; }
            set { inventoryNumber = value; }
        }

        public bool IsPicked {
            get { return picked; }
            set { picked = value; }
        }

        public bool IsLoaded {
            get { return false; }
        }

        public bool IsUpdated {
            get { return false; }
        }

        /// <summary>
        /// Kept apart from GetCofiguredError: it holds only what a caller assigns, and starts as
        /// null.
        /// </summary>
        public InventoryError Error {
            get { return error; }
            set { error = value; }
        }

        #endregion

        public List<IItem> Items {
            get { return inventoryItems; }
            set { inventoryItems = value; }
        }

        public string StorageLocation {
            get { return storageLocation; }
            set { storageLocation = value; }
        }

        public string StockType {
            get { return stockType; }
            set { stockType = value; }
        }

        public string ContainerStatus {
            get { return status; }
            set { status = value; }
        }

        public string FiscalYear {
            get { return fiscalYear; }
            set { fiscalYear = value; }
        }

        public InventoryItem CurrentItem {
            get { return currentItem; }
            set { currentItem = value; }
        }

        public InventoryItem IceBinContentItem {
            get { return iceBinContentItem; }
            set { iceBinContentItem = value; }
        }

        /// <summary>
        /// Returns on the first item that reports the container. Items must be set before the call,
        /// and each element is read as an InventoryItem.
        /// </summary>
        public bool ContainerIsAlreadyPicked(IContainer container) {
            foreach (InventoryItem item in inventoryItems) {
                if (item.ContainerIsAlreadyPicked(container)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each call yields a fresh object with no error recorded. With config 5, AddError(2) is
        /// ignored, while AddError(4) sets ErrorCode to 4.
        /// </summary>
        public InventoryError GetCofiguredError() {
            return new InventoryError(this.config);
        }
    }
}
