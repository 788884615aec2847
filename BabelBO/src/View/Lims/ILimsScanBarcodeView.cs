/*
 * Defines a barcode scanning screen on top of IContainerListView. The caller reads and writes
 * Barcode and switches the Complete button with the write-only CompleteEnabled. It sets quantity,
 * order and sales-item text through methods, and calls ClearBarcodes to empty the scanned entries.
 */
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View.Lims
{
    public interface ILimsScanBarcodeView : IBabelView , IContainerListView
    {
        ButtonClicked CompleteButtonClicked
        {
            get;
            set;
        }

        ButtonClicked OkButtonClicked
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

        string CompleteButtonText
        {
            set;
        }

        bool CompleteEnabled
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        void SetQtyLabelText(string qty);

        void SetOrderLabelText(string text);

        void SetSalesItemLabelText(string text);

        void ClearBarcodes();
    }
}
