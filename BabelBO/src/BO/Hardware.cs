/*
 * Adapts a Product to IService and IContainerItem so hardware can appear in the same displayed
 * lists as containers. Barcode and material number both show the product number, and the type is
 * the localized "HARDWARE" text. The description comes from the product, while scanned type,
 * return plant and fill counter are always empty. After construction, only the IsChecked flag
 * changes.
 */
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Specifies the Hardware
    /// </summary>
    public class Hardware : IService, IContainerItem
    {
        #region Attributes

        private Product product;

        private bool isChecked;   

        /// <summary>
        /// An instance field, resolved from BabelContext each time a Hardware is created; it is
        /// used only for the container type text.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion

        #region constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public Hardware(Product product)
        {
            this.product = product;
        }
        #endregion

        #region IService members
        /// <summary>
        /// Returns the specified Product.
        /// </summary>
        public Product Product
        {
            get
            {
                return this.product;
            }
        }
        #endregion
        #region IContainerItem Members

        #region IContainerItem Members

        public string DisplayedBarcode
        {
            get
            {
                // Hardware keeps no barcode of its own here, so this gives the same value as
                // DisplayedMaterialNumber.
                return this.product.ProductNumber;
            }
        }        

        public string DisplayedContainerType
        {
            get { return this.manager.GetString("HARDWARE"); }
        }
        

        public string DisplayedMaterialNumber
        {
            get 
            {
                return this.product.ProductNumber;
            }
        }

        public string DisplayedScannedType
        {
            get 
            {
                return string.Empty;
            }
        }

        public string DisplayedMaterialDescr
        {
            get
            {
                // Goes through the Product property, so GetProductDescription is called on the
                // wrapped product on every read.
                return this.Product.GetProductDescription().Description;
            }
        }

        /// <summary>
        /// Only relevant for a MassProduct.
        /// </summary>
        public string DisplayedReturnPlant
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Specifies whether the hardware is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
            }
        }

        public string DisplayedFillCounter
        {
            get { return string.Empty; }
        }

        #endregion

        #endregion
    }
}
