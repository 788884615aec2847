/*
 * A service booked by quantity that shows itself as a row of a container list. Quantity, picking
 * number and undo handling come from AUntracked. Its Oid joins company code, product number and
 * picking number, so one service has a separate identity for each picking number. GetIdentifier
 * and the undo registration both build on that Oid.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Service (e.g. a container check) delivered or booked by quantity like an untracked product.
    /// </summary>
    public class ExtraService : AUntracked, IService
    {
        private bool isChecked;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public ExtraService(Product product)
            : base(product, string.Empty)
        {
        }

        public ExtraService()
        {
        }

        public string Oid
        {
            get
            {
                // For example, company code 1000 and product 4711 give "1000#4711#" while not
                // picked, because an empty picking number still adds the last '#'.
                return this.BuKrs + "#" + this.ProductNumber + "#" + this.PickingNumber;
            }
            // Assigned values are dropped, so Oid is always built from the three fields.
            private set {}
        }

        /// <summary>
        /// Creates a clone of this service
        /// </summary>
        /// <returns>A new service.</returns>
        public override object Clone()
        {
            // The product setter supplies number and company code. The batch comes back empty from
            // the constructor, and unit and best-before date keep their defaults.
            return new ExtraService(this.Product) {
                PickingNumber = this.PickingNumber,
                Quantity = this.Quantity,
                QuantityDelivered = this.QuantityDelivered
            };
        }

        public override object GetIdentifier()
        {
            return this.GetType().ToString() + "#" + this.Oid;
        }

        public override void Add2UndoTransaction()
        {
            // Outside a running undo transaction, nothing is registered.
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, Oid);
            }
        }

        #region IContainerItem Members

        public string DisplayedBarcode
        {
            get
            {
                // The product number fills both the barcode and material number columns.
                return this.ProductNumber;
            }
        }

        public string DisplayedScannedType
        {
            get { return string.Empty; }
        }

        public string DisplayedContainerType
        {
            // A localized text that marks the row as a service in the container type column.
            get { return this.manager.GetString("SERVICE"); }
        }

        public string DisplayedMaterialNumber
        {
            get { return this.ProductNumber; }
        }

        public string DisplayedMaterialDescr
        {
            get { return this.Description; }
        }

        public string DisplayedReturnPlant
        {
            get { return string.Empty; }
        }

        public string DisplayedFillCounter
        {
            get { return string.Empty; }
        }

        public bool IsChecked
        {
            get { return this.isChecked; }
            set { this.isChecked = value; }
        }

        #endregion
    }
}
