/*
 * Mass product built on AUntracked. It is created from a product with or without a batch, or from
 * a delivery-item record whose quantities and delivery and item numbers it copies. Its Oid joins
 * company code, product number, batch and picking number. The Oid serves both as the identifier
 * suffix and as the key for undo registration.
 */
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Summary description for MassProduct
    /// </summary>
    public class MassProduct : AUntracked {
        
        public MassProduct(Product product, string batchNumber)
            : base(product, batchNumber) {
        }

        public MassProduct(Product product)
            : base(product, string.Empty) {
        }

        public MassProduct(Product product, ZMCT_S_DELIVERYITEM_MASSPROD diMassProd)
            : base (product, diMassProd.BATCHNUMBER) {

            this.Quantity = diMassProd.QUANTITY_PICKED;
            this.QuantityDelivered = diMassProd.QUANTITY_DELIVERED;
            // Picking number is the delivery and item joined by '#', e.g. delivery 800 and item 10
            // give "800#10".
            this.PickingNumber = diMassProd.DELIVERY_NUMBER + "#" + diMassProd.ITEM_NUMBER;
        }

        public MassProduct() {
        }

        public string Oid {
            get {
                //Befuellen erst in ReadDeliveryItems in der zugehoerenden Klassen
                return this.BuKrs + "#" + this.ProductNumber + "#" + this.BatchNumber + "#" + this.PickingNumber;
            }
            private set {}
        }

        /// <summary>
        /// Creates a clone of this product
        /// </summary>
        /// <returns>A new product.</returns>
        public override object Clone() {
            // Starts from the product-only constructor, then copies picking number, batch, best
            // before date and both quantities; other state keeps what that constructor sets.
            return new MassProduct(this.Product) {
                PickingNumber = this.PickingNumber,
                BatchNumber = this.BatchNumber,
                BestBeforeDate = this.BestBeforeDate,
                Quantity = this.Quantity,
                QuantityDelivered = this.QuantityDelivered
            };
        }

        public override object GetIdentifier() {
            return this.GetType().ToString() + "#" + this.Oid;
        }

        public override void Add2UndoTransaction() {
            // Outside a running undo transaction nothing is recorded.
            if (PersistenceConnection.Instance.UndoTransactionRunning) {
                PersistenceConnection.Instance.AddUndoObject(this, Oid);
            }
        }
    }
}
