/*
 * Wraps one container as a row of a container list and turns it into display strings: barcode,
 * container type name, material number and description, a localized label for the scan type, and a
 * return plant. An optional product given at construction replaces the container's own material
 * data in the number and description columns. PositionType, Status and IsChecked are plain state
 * that callers set and read. The label texts come from the resource manager taken from the
 * application context when the position is created.
 */
using System;
using System.Text;
using Vallalor.Babel.Process;
using Vallalor.Babel.Interface;
using Vallalor.Babel;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// representation of position in Container list
    /// </summary>
    public class ContainerListPosition : IContainerItem
    {
        IContainer container;
        /// <summary>
        /// Stays None until a caller sets PositionType, so DisplayedScannedType yields an empty
        /// string by default.
        /// </summary>
        ContainerListPositionType type = ContainerListPositionType.None;
        Vallalor.Babel.Process.SelectionItemType selectionType = Vallalor.Babel.Process.SelectionItemType.None;
        /// <summary>
        /// Read once per instance at construction; later changes to the context's resource manager
        /// do not reach existing positions.
        /// </summary>
        IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        Product product;
        /// <summary>
        /// Stays empty unless the two-argument plant constructor supplies a value.
        /// </summary>
        string returnPlant=string.Empty;

        #region constructor
         /// <summary>
         /// Initializes a new instance of <see cref="ContainerListPosition"/>
         /// </summary>
         /// <param name="container"><see cref="Container"/></param>
         /// <param name="returnPlant"><see cref="DisplayedReturnPlant"/></param>
        public ContainerListPosition(IContainer container, string returnPlant)
        {
            // The plant is stored as given; if null is passed, DisplayedReturnPlant returns null
            // rather than an empty string.
            this.container = container;
            this.returnPlant = returnPlant;
        }
        /// <summary>
        /// Initializes a new instance of <see cref="ContainerListPosition"/>
        /// </summary>
        /// <param name="container"><see cref="Container"/></param>
        public ContainerListPosition(IContainer container)
        {
            // No product is set, so the material columns follow the container's full or empty
            // state.
            this.container = container;
        }
        /// <summary>
        /// Initializes a new instance of <see cref="ContainerListPosition"/>
        /// </summary>
        /// <param name="container"><see cref="Container"/></param>
        /// <param name="product"><see cref="Product"/></param>
        public ContainerListPosition(IContainer container, Product product)
        {
            // The product takes precedence over the container in DisplayedMaterialNumber and
            // DisplayedMaterialDescr.
            this.container = container;
            this.product = product;
        }
        #endregion
        /// <summary>
        /// Type of barcode
        /// </summary>
        public ContainerListPositionType PositionType
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// status of list position
        /// </summary>
        public Vallalor.Babel.Process.SelectionItemType Status
        {
            get { return selectionType; }
            set { selectionType = value; }
        }
        /// <summary>
        /// <see cref="IContainer"/>
        /// </summary>
        public IContainer Container
        {
            get { return container; }
        }
        /// <summary>
        /// barcode (barcode of container)
        /// </summary>
        public string Barcode
        {
            get { return container.Barcode; }
        }
        /// <summary>
        /// barcode
        /// </summary>
        public string DisplayedBarcode
        {
            get {return container.Barcode;}
        }
        /// <summary>
        /// container type representad
        /// </summary>
        public string DisplayedContainerType
        {
            get { return container.GetNameString(); }
        }
        /// <summary>
        /// material number 
        /// </summary>
        public string DisplayedMaterialNumber
        {
            get {
                // A product given at construction wins; otherwise the container's fill state picks
                // the number, e.g. a container whose IsFull is false shows MatNrEmpty.
                if (product != null)
                {
                    return product.ProductNumber;
                }
                if (!container.IsFull)
                {
                    return container.MatNrEmpty;
                }
                else
                {
                    return container.MatNrFull;
                }
            }
        }
        /// <summary>
        /// scanned type
        /// </summary>
        public string DisplayedScannedType
        {
            get {
              // Each listed position type maps to a resource key looked up through the manager, so
              // the text follows the current localization.
              switch(type) 
                {
                    case ContainerListPositionType.Delivery:
                    return manager.GetString("STATUS_CUSTOMER");

                    case ContainerListPositionType.GoodsMovement:
                    return manager.GetString("STATUS_GOODSMOVEMENT");

                    case ContainerListPositionType.Unchanged:
                    return manager.GetString("STATUS_UNCHANGED");

                    case ContainerListPositionType.CostCenter:
                    return manager.GetString("COSTCENTER");

                    case ContainerListPositionType.ProductionOrder:
                    return manager.GetString("PRODUCTION_ORDER");

               }
               // Reached for None and for any type not listed above.
               return string.Empty;
            }
        }
        /// <summary>
        /// description of material number
        /// </summary>
        public string DisplayedMaterialDescr
        {
            get {
                // Same precedence as DisplayedMaterialNumber: the product's description first,
                // then the empty or full product chosen by IsFull.
                if (product != null)
                {
                    return product.GetProductDescription().Description;
                }
                if (!container.IsFull)
                {
                    // With no product object loaded, the raw material number stands in for the
                    // description instead of dereferencing null.
                    if (container.EmptyProduct == null)
                        return container.MatNrEmpty;
                    return container.EmptyProduct.GetProductDescription().Description;
                }
                else
                {
                    // Same fallback for full containers: MatNrFull is shown when FullProduct is
                    // null.
                    if (container.FullProduct == null)
                        return container.MatNrFull;
                    return container.FullProduct.GetProductDescription().Description;
                }
            }
        }

        /// <summary>
        /// returnplant if container from p2p
        /// </summary>
        public string DisplayedReturnPlant
        {
            get { return returnPlant; }
        }
        /// <summary>
        /// Defaults to false; nothing in this class reads or changes it apart from the IsChecked
        /// property.
        /// </summary>
        bool isChecked;
        /// <summary>
        /// status if position ischecked
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        /// <summary>
        /// Always an empty string, whatever the container's data.
        /// </summary>
        public string DisplayedFillCounter
        {
            get { return string.Empty; }
        }
    }
}
