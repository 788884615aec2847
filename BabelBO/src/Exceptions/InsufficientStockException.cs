using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Raised when less of a product (and batch) is in stock than is requested; it carries the
    /// available and the requested quantity, and Message tells the user both.
    /// </summary>
    public class InsufficientStockException : Exception
    {
        private BO.Product product;
        private decimal available;
        private decimal requested;
        private string batch;

        public InsufficientStockException(BO.Product product, decimal available, decimal requested, string batch)
            : base()
        {
            this.product = product;
            this.available = available;
            this.requested = requested;
            this.batch = batch;
        }

        public decimal Available
        {
            get
            {
                return this.available;
            }
        }

        /// <summary>
        /// ERROR_INSUFFICIENT_STOCK with {0} product number, {1} batch, {2} available, {3} requested.
        /// </summary>
        public override string Message
        {
            get
            {
                IBabelResourceManager manager = BabelContext.BabelResourceManager;
                return manager.GetString("ERROR_INSUFFICIENT_STOCK", this.product.ProductNumber, this.batch, this.available, this.requested);
            }
        }
    }
}
