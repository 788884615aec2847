
/*
 * Defines a pallet master-data form. It holds editable strings for barcode, container, customer
 * and material number, maximum cylinder quantity and origin code. Captions, the product
 * description and visibility flags are write-only. Read-only focus flags cover the container and
 * customer inputs, and there are seven ButtonClicked slots.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmInputPalletDataView: IBabelView
    {
        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ChangeBarcodeButtonClicked
        {
            get;
            set;
        }

        ButtonClicked MessageButtonClicked
        {
            get;
            set;
        }

        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Named ProductNoChanged here, where the other input forms use ProductNumberChanged. Code
        /// that wires several forms must set each slot by its own name.
        /// </summary>
        ButtonClicked ProductNoChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Has no caption setter, like the SearchCustomer slot of the other input forms.
        /// </summary>
        ButtonClicked SearchCustomerButtonClicked
        {
            get;
            set;
        }

        ButtonClicked WorkInfoButtonClicked
        {
            get;
            set;
        }

        string Barcode
        {
            get;
            set;
        }

        string BarcodeLabelText
        {
            set;
        }

        string CancelButtonText
        {
            set;
        }

        string ChangeBarcodeButtonText
        {
            set;
        }

        string ContainerNumber
        {
            get;
            set;
        }

        bool ContainerNumberFocused
        {
            get;
        }

        string CustomerNoLabelText
        {
            set;
        }

        string CustomerNumber
        {
            get;
            set;
        }

        bool CustomerNumberFocused
        {
            get;
        }

        bool CustomerVisible
        {
            set;
        }

        string MaterialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// A readable and writable string whose caption is set through MaxQtyBottlesLabelText. The
        /// count needs numeric conversion outside the view.
        /// </summary>
        string MaxCylinderQuantity
        {
            get;
            set;
        }

        string MaxQtyBottlesLabelText
        {
            set;
        }

        string MessageButtonText
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        string OriginCode
        {
            get;
            set;
        }

        string OriginCodeLabelText
        {
            set;
        }

        bool OriginCodeVisible
        {
            set;
        }

        string PalletNoLabelText
        {
            set;
        }

        /// <summary>
        /// Write-only: the caller pushes the description after resolving MaterialNumber and cannot
        /// read it back.
        /// </summary>
        string ProductDescription
        {
            set;
        }

        string ProductDescriptionLabelText
        {
            set;
        }

        bool ProductEnabled
        {
            get;
            set;
        }

        string ProductNoLabelText
        {
            set;
        }

        string WorkInfoButtonText
        {
            set;
        }
    }
}
