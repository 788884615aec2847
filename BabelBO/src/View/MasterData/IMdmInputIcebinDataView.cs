
/*
 * Defines an ice bin master-data form. It adds a content product to the usual container fields:
 * its own material number, quantity, unit and description, with enabled and visible flags and a
 * change slot. Like the other input forms it uses write-only captions, readable and writable data
 * strings, read-only focus flags and eight ButtonClicked slots, including two change slots for the
 * container product and the content product.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmInputIcebinDataView : IBabelView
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

        /// <summary>
        /// This slot and ProductNumberChanged share the ButtonClicked type with the button slots,
        /// so they are assigned the same way.
        /// </summary>
        ButtonClicked ContentProductChanged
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

        /// <summary>
        /// Changeable can be read back, while ChangeBarcodeEnabled below is write-only.
        /// </summary>
        bool Changeable
        {
            get;
            set;
        }

        string ChangeBarcodeButtonText
        {
            set;
        }

        bool ChangeBarcodeEnabled
        {
            set;
        }

        /// <summary>
        /// The cleaning date is a string with a write-only visibility flag, so the caller tracks
        /// whether it is shown.
        /// </summary>
        string CleanDate
        {
            get;
            set;
        }

        bool CleanDateVisible
        {
            set;
        }

        string CleaningDateLabelText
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

        /// <summary>
        /// The content material number, quantity and unit are all readable and writable strings.
        /// The quantity therefore needs numeric conversion outside the view.
        /// </summary>
        string ContentMaterialNumber
        {
            get;
            set;
        }

        string ContentMaterialNumberLabelText
        {
            set;
        }

        string ContentMaterialQuantity
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only, like ProductDescription: content descriptions are shown, never read back.
        /// </summary>
        string ContentProductDescription
        {
            set;
        }

        string ContentProductDescriptionLabelText
        {
            set;
        }

        bool ContentProductEnabled
        {
            get;
            set;
        }

        string ContentProductUnit
        {
            get;
            set;
        }
        
        /// <summary>
        /// ContentProductVisible can be read back, but ContentQuantityVisible cannot. Only the
        /// product's visibility can be queried.
        /// </summary>
        bool ContentProductVisible
        {
            get;
            set;
        }

        string ContentQuantityLabelText
        {
            set;
        }

        bool ContentQuantityVisible
        {
            set;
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

        string MessageButtonText
        {
            set;
        }

        /// <summary>
        /// Next inspection date as a string with a write-only caption. Date parsing stays with the
        /// caller.
        /// </summary>
        string NextImpDate
        {
            get;
            set;
        }

        string NextImpDateLabelText
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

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

        string ProductNumberLabelText
        {
            set;
        }

        string WorkInfoButtonText
        {
            set;
        }
    }
}
