/*
 * Presents a product with a status code as a row in product lists through IProductItem. Most
 * displayed values are read from the wrapped Product on each access, and the actual quantity comes
 * from the inherited PickedContainerCount. The FULL and EMPTY texts come from the resource manager
 * taken from the application context when the item is created. Values with no meaning here return
 * fixed results: zero ordered, no error, always modified and several empty strings.
 */
using System;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO
{
    public class PalletisationItem : AItem, IProductItem
    {
        private Product product;
        private string status;
        
        /// <summary>
        /// Holds the manager obtained at construction; a later change of the context's resource
        /// manager does not reach an existing item.
        /// </summary>
        private IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;



        public PalletisationItem(Product product, string status) : base()
        {
            this.product = product;
            this.status = status;
        }

        public string Productnumber
        {
            get { return product.ProductNumber; }
        }

        public string Status
        {
            get { return this.status; }
            set { ; }
        }

        public int QuantityActual
        {
            get { return PickedContainerCount; }
            set {;}
        }

        /// <summary>
        /// Only the code "02" reads as FULL, and any other code gives EMPTY; a null status throws
        /// on Equals.
        /// </summary>
        public string GetStatusString()
        {
            if(status.Equals("02"))
            {
                return manager.GetString("FULL");
            }
            return manager.GetString("EMPTY");
        }

        #region IProductItem Interface

        public DisplayType DisplayType
        {
            get { return DisplayType.None; }
        }

        public string DisplayedDescription
        {
            get { return product.GetProductDescription().Description; }
        }

        public string DisplayedMaterialNumber
        {
            get { return product.ProductNumber; }
        }

        /// <summary>
        /// The inherited picked container count, widened to decimal for display.
        /// </summary>
        public decimal DisplayedQuantityActual
        {
            get { return QuantityActual; }
        }

        public decimal DisplayedQuantityOrdered
        {
            get { return 0; }
        }

        public string DisplayedSalesUnit
        {
            get { return product.GetUnitDescription(); }
        }

        /// <summary>
        /// Unlike GetStatusString, this reads the product's IsFull flag and not the status code, so
        /// the two texts can differ for the same item.
        /// </summary>
        public string DisplayedStatus
        {
            get { return product.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"); }
        }

        public string DisplayedVolume
        {
            get { return product.Volum.ToString(); }
        }

        public string DisplayedVolumeUnit
        {
            get { return product.VolEh; }
        }

        public bool IsCustomerOwned
        {
            get { return product.IsCustomerOwned; }
        }

        public bool IsContainerProduct
        {
            get { return product.IsContainerProduct; }
        }

        public bool IsError
        {
            get { return false; }
        }

        public bool Modified
        {
            get { return true; }
            set {;}
        }

        public bool DetailsDisplayed {get; set;}

        public string DisplayedItemType
        {
            get { return string.Empty; }
        }

        public string DisplayedStockType
        {
            get { return string.Empty; }
        }

        public string DisplayedStorageLocation
        {
            get { return String.Empty; }
        }

        public string DisplayedContainerType
        {
            get { return product.ContainerType; }
        }

        public string DisplayedSalesOrder
        {
            get { return string.Empty; }
        }

        public string DisplayedSalesOrderItem
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
