
/*
 * Defines a scan step that reads and writes Barcode and SerialNumber. The caller can show or hide
 * the serial input and read that state back. BarcodeFocused reports whether the barcode input
 * holds focus, and FocusSerialNumber moves focus. OK and Cancel have slots.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmScanContainerView : IBabelView
    {
        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }

        string MessageLabelText
        {
            set;
        }

        string BarcodeLabelText
        {
            set;
        }

        string SerialNumberLabelText
        {
            set;
        }

        string OkButtonText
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

        string SerialNumber
        {
            get;
            set;
        }

        bool SerialNumberVisible
        {
            get;
            set;
        }

        bool BarcodeFocused
        {
            get;
        }

        void FocusSerialNumber();
    }
}
