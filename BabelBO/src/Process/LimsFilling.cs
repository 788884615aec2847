/*
 * Holds the data of one filling: filled and residual quantities, the product, the order references
 * and a list of batchable containers. ContainerType is derived from the product. The order-number
 * strings and the container list start empty, not null.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Process
{
    public class LimsFilling
    {        
        private decimal filledQuantity;
        public decimal FilledQuantity
        {
            get { return filledQuantity; }
            set { filledQuantity = value; }
        }

        private decimal residualQuantity;
        public decimal ResidualQuantity
        {
            get { return residualQuantity; }
            set { residualQuantity = value; }
        }

        private Product product;
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        public string ProcessOrderNumber
        {
            get { return processOrderNumber; }
            set { processOrderNumber = value; }
        }

        public string SalesOrderNumber
        {
            get { return salesOrderNumber; }
            set { salesOrderNumber = value; }
        }

        public string SalesItem
        {
            get { return salesItem; }
            set { salesItem = value; }
        }


        private ProcessOrder processOrder;
        public ProcessOrder ProcessOrder
        {
            get { return processOrder; }
            // A null assignment clears processOrder but keeps the previous ProcessOrderNumber.
            set 
            { 
                processOrder = value;
                if (processOrder != null)
                {
                    ProcessOrderNumber = processOrder.ProcessOrderNumber;
                }
            }
        }

        /// <summary>
        /// Only the getter exists, so callers can change the list's contents but cannot replace the
        /// list.
        /// </summary>
        public List<IBatchable> Container
        {
            get { return container; }
        }

        /// <summary>
        /// Returns empty without a product. It returns the product's own container type if that is
        /// not empty, "04" for ice bin content, and empty otherwise.
        /// </summary>
        public string ContainerType
        {
            get
            {
                if (product == null)
                {
                    return string.Empty;
                }

                if (!product.ContainerType.Equals(string.Empty))
                {
                    return product.ContainerType;
                }
                else
                {
                    if (product.IsIceBinContent)
                    {
                        return "04";
                    }

                    return string.Empty;
                }
            }
        }

        private BabelSession session = BabelSession.Instance;
        private List<IBatchable> container = new List<IBatchable>();
        private string salesOrderNumber = string.Empty;
        private string processOrderNumber = string.Empty;
        private string salesItem = string.Empty;
    }
}
