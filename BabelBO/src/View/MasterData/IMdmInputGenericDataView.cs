
/*
 * Defines a master-data form for a generic container. It holds editable strings for barcode,
 * container, customer and material number and origin code. Captions, the product description and
 * visibility flags are write-only. Read-only focus flags cover the container and customer inputs,
 * and there are seven ButtonClicked slots.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmInputGenericDataView : IBabelView
    {
        /// <summary>
        /// Members of this interface are listed in alphabetical order rather than grouped by kind,
        /// so related members such as ContainerNumb and its focus flag sit next to each other.
        /// </summary>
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

        ButtonClicked ProductNumberChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Has no caption setter. Only Cancel, ChangeBarcode, Message, OK and WorkInfo have
        /// ButtonText properties.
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

        string BarcodeNoLabelText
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

        string ContainerNumb
        {
            get;
            set;
        }

        bool ContainerNumbFocused
        {
            get;
        }

        string ContainerNumbLabelText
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

        string CustomerNumberLabelText
        {
            set;
        }

        bool CustomerVisible
        {
            set;
        }

        /// <summary>
        /// MaterialNumber is read and written, but ProductDescription is write-only, so the caller
        /// cannot read back whatever description the view currently shows.
        /// </summary>
        string MaterialNumber
        {
            get;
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

        string ProductDescription
        {
            set;
        }

        /// <summary>
        /// Readable and writable, so the caller can check whether product entry is open before
        /// changing it.
        /// </summary>
        bool ProductEnabled
        {
            get;
            set;
        }

        string ProductLabelText
        {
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
