using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Singleton implementation of a dictionary with all available product groups.
    /// </summary>
    public class ProductGroupUtil
    {
        private static ProductGroupUtil instance = null;
        private static object syncRoot = new Object();
        private Dictionary<string, ProductGroup> productGroups = new Dictionary<string, ProductGroup>();

        //private constructor
        private ProductGroupUtil() { }

        /// <summary>
        /// Lazily creates the single shared instance; the lock keeps concurrent logons from
        /// building two dictionaries and losing groups added to one of them.
        /// </summary>
        public static ProductGroupUtil Instance
        {
            get
            {
                lock (syncRoot)
                //synchronized code to avoid errors when several user logon at the same time
                {
                    if (instance == null)
                    {
                        instance = new ProductGroupUtil();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Returns a list of all available product groups.
        /// </summary>
        public List<ProductGroup> GroupList
        {
            get
            {
                List<ProductGroup> returnList = new List<ProductGroup>();
                // Copies the values into a new list, so callers can change the returned list
                // without touching the dictionary.
                foreach (ProductGroup group in productGroups.Values)
                {
                    returnList.Add(group);
                }
                return returnList;
            }
        }

        /// <summary>
        /// Adds a new product group to the dictionary.
        /// </summary>
        /// <param name="group"></param>
        public void AddProductGroup(ZMCT_S_PRODUCT_GROUP group)
        {
            // Several description rows can share one ZZ_PRODU key; the first row creates the group
            // and every row, the first included, adds its description to it.
            string key = group.ZZ_PRODU;
            if (!this.productGroups.ContainsKey(key))
            {
                this.productGroups.Add(key, new ProductGroup(key));
            }
            this.productGroups[key].AddDescription(group);
        }

        /// <summary>
        /// Clears all product groups from the dictionary.
        /// </summary>
        public void Clear()
        {
            this.productGroups.Clear();
        }

        /// <summary>
        /// Returns the product group belonging to the gascode. If no product group is defined for the gas code,
        /// the method returns null.
        /// </summary>
        /// <param name="gasCode">Gas code whose product group shall be returned.</param>
        /// <returns>The product group belonging to the specified gas code or null.</returns>
        public ProductGroup GetProductGroup(string gasCode)
        {
            // Looks up by key only; an unknown or differently cased gas code returns null rather
            // than throwing.
            if (this.productGroups.ContainsKey(gasCode))
            {
                return this.productGroups[gasCode];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up by the product's ProductGroup code; a null product returns null instead of
        /// throwing.
        /// </summary>
        public ProductGroup GetProductGroup(Product product)
        {
            if (product != null)
            {
                return GetProductGroup(product.ProductGroup);
            }
            else return null;
        }
    }
}
