/*
 * Checks requested quantities against current stock before they are booked. A Stock built with
 * evaluate false skips every check. Otherwise, requested amounts are summed per key in one table
 * and current stock is read once per key from BabelSession and cached in a second table.
 * CheckAvailability compares the two and throws InsufficientStockException on the first shortfall.
 * StockEntry builds and parses the colon-separated key strings that index both tables, and Reset
 * drops the cached stock so the next check reads it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO {
    public class Stock {

        /// <summary>
        /// Maps key strings to the stock value read from the session. Both tables exist only when
        /// evaluation is on.
        /// </summary>
        private Hashtable entries;
        /// <summary>
        /// Maps the same key strings to summed requested quantities.
        /// </summary>
        private Hashtable requested;

        private bool generalAvailability;

        public bool GeneralAvailability {
            get {
                return generalAvailability;
            }
        }

        public Stock(bool evaluate) {
            // With evaluate false no tables are created, so every method below tests
            // generalAvailability before touching them.
            generalAvailability = !evaluate;
            if (!generalAvailability) {
                entries = new Hashtable();
                requested = new Hashtable();
            }
        }

        /// <summary>
        /// Reads stock from the session only the first time a key is asked for, then reuses the
        /// cached value until Reset. For example, a cached stock of 5 against a request of 7
        /// returns false.
        /// </summary>
        private bool Allows(StockEntry key, decimal value) {
            if (generalAvailability) {
                return true;
            }
            decimal cachedValue = 0;
            if (!entries.ContainsKey(key.ToString())) {
                cachedValue = BabelSession.Instance.ReadCurrentStock(key.Plant,
                                                                     key.StorageLocation,
                                                                     key.ProductNumber,
                                                                     key.Batch,
                                                                     key.Unit);
                entries.Add(key.ToString(), cachedValue);
            } else {
                cachedValue = (decimal)entries[key.ToString()];
            }
            return (cachedValue >= value);
        }

        public void Reset() {
            if (!generalAvailability) {
                entries.Clear();
                ResetRequested();
            }
        }

        internal void ResetRequested() {
            if (!generalAvailability) {
                requested.Clear();
            }
        }

        internal void AddRequested(DeliveryItem item, decimal value) {
            // Configurable products, online and offline services, and return items never enter the
            // check. The unit is passed empty, so their keys end in a colon.
            if (!item.Product.IsConfigurable && !item.Product.IsServiceOffline && !item.Product.IsServiceOnline && !item.IsAnyReturn) {
                AddRequested(item.Product.ProductNumber, item.Charge, item.Werks, item.LgOrt, value, string.Empty);
            }
        }

        /// <summary>
        /// Parameter order is product, batch, plant, storage location, which differs from the
        /// StockEntry constructor order. Calls for the same key add up: requesting 3 and then 4
        /// stores 7.
        /// </summary>
        internal void AddRequested(string productNumber, string batch, string werks, string storageLocation, decimal value, string unit) {
            if (!generalAvailability) {
                StockEntry key = new StockEntry(productNumber, werks, storageLocation, batch, unit);

                if (requested.ContainsKey(key.ToString())) {
                    value += (decimal)requested[key.ToString()];
                    requested.Remove(key.ToString());
                }
                requested.Add(key.ToString(), value);
            }
        }

        internal void CheckAvailability() {
            if (generalAvailability) {
                return;
            }
            // Allows fills entries for each key it checks, which the exception then reads to
            // report the stock found.
            foreach (string keyStr in requested.Keys) {
                StockEntry key = new StockEntry(keyStr);
                if (!Allows(key, (decimal)requested[key.ToString()])) {
                    throw new InsufficientStockException(key.Product, (decimal)entries[key.ToString()], (decimal)requested[key.ToString()], key.Batch);
                }
            }
            // Requests are cleared only after every key has passed; a throw leaves them in place.
            ResetRequested();
        }

        /// <summary>
        /// Rebuilds the requested totals from all items of one delivery, taking QuantityActual when
        /// picking and QuantityDelivered otherwise.
        /// </summary>
        internal void ResetRequested(Delivery delivery, bool picking) {
            if (!generalAvailability) {
                ResetRequested();
                foreach (DeliveryItem item in delivery.Items) {
                    AddRequested(item, picking ? item.QuantityActual : item.QuantityDelivered);
                }
            }
        }
    }

    /// <summary>
    /// The string form is plant:storageLocation:productNumber:batch:unit, for example
    /// "1000:0001:P1::" when batch and unit are empty.
    /// </summary>
    public class StockEntry {
        private string productNumber;
        private string plant;
        private string storageLocation;
        private string batch;
        private string unit;

        public StockEntry(string keyStr) {
            // Reverses ToString. Batch and unit fall back to empty strings when the key has only
            // three or four parts.
            string[] keyArray = keyStr.Split(':');
            plant = keyArray[0];
            storageLocation = keyArray[1];
            productNumber = keyArray[2];
            if (keyArray.Length > 3) {
                batch = keyArray[3];
            } else {
                batch = string.Empty;
            }
            if (keyArray.Length > 4) {
                unit = keyArray[4];
            } else {
                unit = string.Empty;
            }
        }

        public StockEntry(string productNumber, string plant, string storageLocation, string batch, string unit) {
            this.batch = batch;
            this.plant = plant;
            this.storageLocation = storageLocation;
            this.productNumber = productNumber;
            this.unit = unit;
        }

        public override string ToString() {
            return plant + ":" + storageLocation + ":" + productNumber + ":" + batch + ":" + unit;
        }

        public override bool Equals(object obj) {
            return ToString().Equals(obj.ToString());
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public string ProductNumber {
            get {
                return productNumber;
            }
        }

        public string Batch {
            get {
                return batch;
            }
        }

        public string Plant {
            get {
                return plant;
            }
        }

        public string StorageLocation {
            get {
                return storageLocation;
            }
        }

        public string Unit {
            get {
                return unit;
            }
        }

        public Product Product {
            get {
                // Looked up from the session on every access rather than stored.
                return BabelSession.Instance.GetProduct(productNumber);
            }
        }
    }
}
