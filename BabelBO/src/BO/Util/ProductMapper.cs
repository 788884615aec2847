using System;
using System.Collections.Generic;

using Vallalor.Babel.Persistence;

using Vallalor.Babel.Session;
using Vallalor.Babel.BO;


namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Aim :
    /// Find the corresponding full product to an found empty product for IrBackDialog, SelectQuantityDialog, .. and QuickIrDialog.
    /// Sample:
    /// Empty 54000P1007 => Full 3300C770 ok, if 3300C770 (full product) exists, is full and fits in Material table
    /// </summary>
    public class ProductMapper : ICloneable
    {
        private Dictionary<string, ProductMapping> productMappings = new Dictionary<string, ProductMapping>();
        private string buKrs = string.Empty;

        private Dictionary<string, string> full2Empty = new Dictionary<string, string>();
        private Dictionary<string, string> empty2Full = new Dictionary<string, string>();

        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductMapper"/> class.
        /// </summary>
        public ProductMapper()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductMapper"/> class.
        /// </summary>
        /// <param name="buKrs">The bu krs.</param>
        public ProductMapper(string buKrs)
        {
            this.buKrs = buKrs;
        }


        /// <summary>
        /// Gets the empty.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public string GetEmpty(string number)
        {
            
            // full2Empty is keyed by full number and gives the empty number; a missing key gives an
            // empty string.
            if(!full2Empty.ContainsKey(number))
            {
                return string.Empty;
            }
            return full2Empty[number];
        }


        /// <summary>
        /// Gets the full.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns> 
        public string GetFull(string number)
        {

            // Gives the full number for an empty number, otherwise falls back to the configured
            // default cylinder or bundle product.
            string result = empty2Full.ContainsKey(number) ? empty2Full[number] : string.Empty;
            if (result.Equals(string.Empty))
            {
                Product product = session.GetProduct(number);
                if (product != null)
                {
                    if (product.TypeOfContainer.Equals(ContainerType.Bundle) || product.TypeOfContainer.Equals(ContainerType.Cylinder))
                    {
                        result = product.TypeOfContainer.Equals(ContainerType.Cylinder) ? session.User.GetParameterValue("DEFAULT_CONF_MATNR_CYLINDER") : session.User.GetParameterValue("DEFAULT_CONF_MATNR_BUNDLE");

                        Product conf = session.GetProduct(result);
                        // The fallback is dropped unless the default product exists and has the
                        // same container type.
                        if (conf == null || !conf.ContainerType.Equals(product.ContainerType))
                        {
                            result = string.Empty;
                        }
                    }
                }                
            }
            return result;
        }

        /// <summary>
        /// Only full products that exist, match the empty product's tracking and have the same
        /// container type are returned.
        /// </summary>
        public List<Product> GetFullProducts4Empty(Product emptyProduct)
        {
            List<Product> products = new List<Product>();

            string emptyNumber = emptyProduct.ProductNumber;

            foreach (ProductMapping mapping in productMappings.Values)
            {
                if (mapping.EmptyNumber.Equals(emptyNumber))
                {
                    Product fullProduct = session.GetProduct(mapping.FullNumber);

                    if (fullProduct != null && fullProduct.Tracked.Equals(emptyProduct.Tracked) && fullProduct.ContainerType.Equals(emptyProduct.ContainerType))
                    {
                        products.Add(fullProduct);
                    }                    
                }
            }

            return products;
        }

        /// <summary>
        /// Rereads the hashes.
        /// </summary>
        public void RereadHashes()
        {
            // Both tables are rebuilt from scratch; when keys repeat, the first mapping enumerated
            // wins.
            full2Empty.Clear();
            empty2Full.Clear();
            
            foreach (ProductMapping mapping in productMappings.Values)
            {
                if (!full2Empty.ContainsKey(mapping.FullNumber))
                {
                    full2Empty.Add(mapping.FullNumber, mapping.EmptyNumber);
                }

                if (!empty2Full.ContainsKey(mapping.EmptyNumber))
                {
                    empty2Full.Add(mapping.EmptyNumber, mapping.FullNumber);
                }
            }
        }

        /// <summary>
        /// Adds the product mapping.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        public void AddProductMapping(ProductMapping mapping)
        {
            //first remove
            if (productMappings.ContainsKey(mapping.Oid))
            {
                productMappings.Remove(mapping.Oid);
            }

            //and then insert it
            productMappings.Add(mapping.Oid, mapping);
        }

        /// <summary>
        /// Gets the product mappings.
        /// </summary>
        /// <value>The product mappings.</value>
        public Dictionary<string, ProductMapping>.ValueCollection ProductMappings
        {
            get { return productMappings.Values; }
        }


        /// <summary>
        /// Gets or sets the bu krs.
        /// </summary>
        /// <value>The bu krs.</value>
        public string BuKrs
        {
            get { return buKrs; }
            set { buKrs = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone returns this, so callers that clone still share and change the same mappings.
        /// </summary>
        public object Clone()
        {
            //no clone, returns the same instance
            return this;
        }

        #endregion
    }
}
