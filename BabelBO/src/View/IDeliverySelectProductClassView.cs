/*
 * Product selection contract for a delivery position, with a product number and batch the caller
 * reads, a description and barcode it only writes, and container-type buttons for generic, bottle,
 * pallet, bundle and ice box. Each container type has its own activated slot, and
 * ClickBottleButton lets the caller press the bottle choice from code. Search uses its own
 * SearchButtonClicked type, and SetProductSearchParameter gives the view a ProductSearchParameter.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliverySelectProductClassView : IBabelView
    {
        string ProductNoLabelText { set; }
        string ProductNumber { get; set; }
        string BarcodeLabelText { set; }
        /// <summary>
        /// Barcode is write-only here, while several other views also read it back.
        /// </summary>
        string Barcode { set; }
        string BatchNumberLabelText { set; }
        string BatchNumber { get; set; }

        string CancelButtonText { set; }
        string OkButtonText { set; }
        string SearchButtonText { set; }

        string ContainerTypeLabel { set; }
        string PalletLabelText { set; }
        string BottleLabelText { set; }
        string IceBoxLabelText { set; }
        string BundleLabelText { set; }

        /// <summary>
        /// OkEnabled, InhouseChecked, CustomerPropertyIsChecked and the product number and batch
        /// visibility flags are readable; the valuation and generic pallet visibility flags are
        /// write-only.
        /// </summary>
        bool OkEnabled { get; set; }
        bool InhouseChecked {get;set;}

        string Description { set; }
        string GenericContainerLabelText { set; }

        string CustomerPropertyLabelText { set; }
        bool CustomerPropertyIsChecked { get; set; }

        bool ProductNumberVisible { get; set; }
        bool BatchVisible { get; set; }
        bool ValuationVisible { set; }
        bool PalletGenericVisible { set; }

        ButtonClicked ProductNumberChanged { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CancelButtonClicked { get; set; }
        SearchButtonClicked SearchButtonClicked { get; set; }        
        ButtonClicked GenericButtonActivated { get; set; }
        ButtonClicked BottleButtonActivated { get; set; }
        ButtonClicked PalletButtonActivated { get; set; }
        ButtonClicked BundleButtonActivated { get; set; }
        ButtonClicked IceBoxButtonActivated { get; set; }
        ButtonClicked PropertyOfCustomerButtonClicked { get; set; }


        void ClickBottleButton();
        void SetProductSearchParameter(ProductSearchParameter searchParameter);
        void InitButtons();
    }
}
