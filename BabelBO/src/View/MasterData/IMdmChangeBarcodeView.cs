/*
 * Defines a barcode replacement screen. The caller reads and writes the new Barcode, an Rfid and a
 * TempBarcode, and each of the last two has a checked flag it can read and set. RfidFocused and
 * TempBarcodeFocused are read-only, so the caller can ask which of those two inputs holds focus.
 * Continue and Cancel have their own slots.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmChangeBarcodeView: IBabelView
    {
        ButtonClicked ContinueButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }

        string ScanBarcodeLabelText
        {
            set;
        }

        string TempBarcodeCheckBoxText
        {
            set;
        }

        string ContinueButtonText
        {
            set;
        }

        string CancelButtonText
        {
            set;
        }

        string Barcode
        {
            get;
            set;
        }

        bool TempBarcodeVisible
        {
            set;
        }

        string Rfid
        {
            get;
            set;
        }

        string RfidCheckBoxText
        {
            set;
        }

        /// <summary>
        /// Unlike TempBarcodeVisible, which is write-only, RfidVisible can be read back.
        /// </summary>
        bool RfidVisible
        {
            get;
            set;
        }

        bool RfidChecked
        {
            get;
            set;
        }

        bool RfidFocused
        {
            get;
        }

        string TempBarcode
        {
            get;
            set;
        }

        bool TempBarcodeChecked
        {
            get;
            set;
        }

        bool TempBarcodeFocused
        {
            get;
        }
    }
}
