/*
 * Defines a bundle master-data form. The caller pushes captions, display text and visibility or
 * enabled flags in through write-only setters. It loads and reads editable values such as barcode,
 * container, customer and material number through read-write strings, and fills eight
 * ButtonClicked slots. Read-only focus flags report which input is active. Clear and Add method
 * pairs fill the TextOnCyl and StampedFor item lists.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmInputBundleDataView : IBabelView
    {
        /// <summary>
        /// Event: Fires when the User presses the OK-Button
        /// </summary>
        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Event: Fires when the User presses the Message-Button
        /// </summary>
        ButtonClicked MessageButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Event: Fires when the User presses the Changebarcode-Button
        /// </summary>
        ButtonClicked ChangeBarcodeButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Event: Fires when the User presses the Bundling-Button
        /// </summary>
        ButtonClicked BundlingButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Event: Fires when the User presses the BreakBundle-Button
        /// </summary>
        ButtonClicked BreakBundleButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Event: Fires when the User presses the WorkInfo-Button
        /// </summary>
        ButtonClicked WorkInfoButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Wenn der Produkt und Container-Combobox aktualisiert wurden
        /// </summary>
        ButtonClicked ProductNumberChanged
        {
            get;
            set;
        }

        /// <summary>
        /// The only button slot here with no caption setter. The other six buttons each have a
        /// ButtonText property.
        /// </summary>
        ButtonClicked SearchCustomerButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Every caption and label from here through ValveSerNumberLabelText is write-only,
        /// including the button texts and both status labels.
        /// </summary>
        string BarcodeLabelText
        {
            set;
        }

        string BundleNoLabelText
        {
            set;
        }

        string CustomerNoLabelText
        {
            set;
        }

        string TestDateLabelText
        {
            set;
        }

        string DateFormatLabelText
        {
            set;
        }

        string ProductNoLabelText
        {
            set;
        }

        string ProductLabelText
        {
            set;
        }

        string MaxQtyBottlesLabelText
        {
            set;
        }

        string OwnerLabelText
        {
            set;
        }

        string StampedForLabelText
        {
            set;
        }

        string OriginCodeLabeltext
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        string MessageButtonText
        {
            set;
        }

        string ChangeBarcodeButtonText
        {
            set;
        }

        string BundelingButtonText
        {
            set;
        }

        string BreakBundleButtonText
        {
            set;
        }

        string WorkInfoButtonText
        {
            set;
        }

        string StatusLabelText
        {
            set;
        }

        /// <summary>
        /// Status is only ever shown. No member reads a status back from the view.
        /// </summary>
        string StatusValueLabelText
        {
            set;
        }

        string ValveSerNumberLabelText
        {
            set;
        }

        /// <summary>
        /// From here through ValveSerNumber, members with both get and set are the data the caller
        /// loads and reads back. ProductDescription, ProductDetails and MaxQtyBottles are
        /// write-only display values.
        /// </summary>
        string Barcode
        {
            get;
            set;
        }

        string ContainerNumb
        {
            get;
            set;
        }

        string CustomerNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as string, so converting to and from a date is left to code outside this
        /// interface.
        /// </summary>
        string NextImpDate
        {
            get;
            set;
        }

        /// <summary>
        /// FullAccess: Materialnummer
        /// WithOrder: Materialnummer
        /// </summary>
        string MaterialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Kurzbezeichnung vom Material
        /// </summary>
        string ProductDescription
        {
            set;
        }

        /// <summary>
        /// Sollten Detailed Produktinformationen angezeigt werden(Versionsnummer)
        /// </summary>
        string ProductDetails
        {
            set;
        }

        string MaxQtyBottles
        {
            set;
        }

        /// <summary>
        /// Read and written as one string. ClearTextOnCyl and AddTextOnCyl work separately on a set
        /// of string items.
        /// </summary>
        string TextOnCyl
        {
            get;
            set;
        }

        string OriginCode
        {
            get;
            set;
        }

        /// <summary>
        /// Inhaber
        /// </summary>
        string StampedFor
        {
            get;
            set;
        }

        string ValveSerNumber
        {
            get;
            set;
        }

        /// <summary>
        /// CustomerVisible, OriginCodeVisible, ValveSerNumberVisible and MaxQtyVisible have no
        /// getters, so the caller must track what it has hidden.
        /// </summary>
        bool CustomerVisible
        {
            set;
        }

        bool OriginCodeVisible
        {
            set;
        }

        bool ValveSerNumberVisible
        {
            set;
        }

        /// <summary>
        /// The three focus flags are read-only. The view reports where focus is, and callers cannot
        /// move focus through them.
        /// </summary>
        bool CustomerNumberFocused
        {
            get;
        }

        bool ContainerNumbFocused
        {
            get;
        }

        bool ValveSerNumberFocused
        {
            get;
        }

        /// <summary>
        /// Changeable and ProductEnabled can be read back. ChangeBarcodeEnabled, below, is
        /// write-only.
        /// </summary>
        bool Changeable
        {
            get;
            set;
        }

        bool ChangeBarcodeEnabled
        {
            set;
        }

        bool ProductEnabled
        {
            get;
            set;
        }

        bool MaxQtyVisible
        {
            set;
        }

        /// <summary>
        /// Only whole-list Clear and single-item Add exist for TextOnCyl and StampedFor. No method
        /// removes a single item.
        /// </summary>
        void ClearTextOnCyl();
        void ClearStampedFor();
        void AddTextOnCyl(string item);
        void AddToStampedFor(string item);
    }
}
