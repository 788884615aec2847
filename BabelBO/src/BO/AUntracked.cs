using System;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Base for products handled by quantity without a tracked container. Product number and
    /// company code are kept apart from the product, so an object read back from the offline
    /// database knows its product (MatnrOid) before the product is attached.
    /// </summary>
    public abstract class AUntracked : APersistentObject, IUntracked {

        #region Attributes

        private Product product;
        private string productNumber = string.Empty;
        private string buKrs = string.Empty;
        private string batchNumber = string.Empty;
        private string bestBeforeDate = string.Empty;
        private string pickingNumber = string.Empty;
        private string unit = string.Empty;
        private decimal quantity;
        private decimal quantityDelivered;

        private decimal undoQuantity;
        private decimal undoQuantityDelivered;
        private string undoPickingNumber;
        private string undoBatchNumber;
        private object undoIdentifier = new object();

        #endregion

        #region Constructors

        protected AUntracked(Product product, string batchNumber) {
            this.Product = product;
            this.batchNumber = batchNumber;
        }

        protected AUntracked() {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting the product also takes over its number and company code.
        /// </summary>
        public Product Product {
            get { return this.product; }
            set {
                this.product = value;
                if (value != null) {
                    this.productNumber = value.ProductNumber;
                    this.buKrs = value.BuKrs;
                }
            }
        }

        public string ProductNumber {
            get { return this.productNumber; }
            set { this.productNumber = value; }
        }

        public string BuKrs {
            get { return this.buKrs; }
            set { this.buKrs = value; }
        }

        /// <summary>
        /// Oid of the product (see Product.Oid), e.g. "1000#4711".
        /// </summary>
        public string MatnrOid {
            get { return this.BuKrs + "#" + this.ProductNumber; }
        }

        public string Description {
            get { return this.product.GetProductDescription().Description; }
        }

        public string BatchNumber {
            get { return this.batchNumber; }
            set { this.batchNumber = value; }
        }

        public string BestBeforeDate {
            get { return this.bestBeforeDate; }
            set { this.bestBeforeDate = value; }
        }

        /// <summary>
        /// Oid of the delivery item or number of the shipment the quantity is picked for; empty
        /// when it is not picked.
        /// </summary>
        public string PickingNumber {
            get { return this.pickingNumber; }
            set { this.pickingNumber = value; }
        }

        public string Unit {
            get { return this.unit; }
            set { this.unit = value; }
        }

        public decimal Quantity {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        public decimal QuantityDelivered {
            get { return this.quantityDelivered; }
            set { this.quantityDelivered = value; }
        }

        #endregion

        public abstract object Clone();

        #region IUndoObject Members

        public abstract void Add2UndoTransaction();

        public void CloneUndoData() {
            undoQuantity = this.quantity;
            undoQuantityDelivered = this.quantityDelivered;
            undoPickingNumber = this.pickingNumber;
            undoBatchNumber = this.batchNumber;
        }

        public void DeleteUndoData() {
            undoQuantity = 0;
            undoQuantityDelivered = 0;
            undoPickingNumber = null;
            undoBatchNumber = null;
        }

        public void PerformUndo() {
            this.quantity = undoQuantity;
            this.quantityDelivered = undoQuantityDelivered;
            this.pickingNumber = undoPickingNumber;
            this.batchNumber = undoBatchNumber;
        }

        public int UndoIdentifier {
            get { return undoIdentifier.GetHashCode(); }
        }

        #endregion
    }
}
