/*
 * Exception types for product handling. One carries no data and signals a failed product update.
 * The other stores the product and the target product that did not match, and exposes both through
 * read-only properties for the handler.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class ProductUpdateFailedException : Exception
    {
        public ProductUpdateFailedException() : base()
        { }
    }

    public class ProductIncompatibleException : Exception
    {
        private BO.Product product;
        private BO.Product targetProduct;

        public ProductIncompatibleException(BO.Product product, BO.Product targetProduct)
        {
            this.product = product;
            this.targetProduct = targetProduct;
        }

        public BO.Product Product
        {
            get
            {
                return this.product;
            }
        }

        public BO.Product TargetProduct
        {
            get
            {
                return this.targetProduct;
            }
        }
    }
}
