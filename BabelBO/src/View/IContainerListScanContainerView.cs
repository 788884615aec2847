/*
 * View contract for scanning containers into a list, with barcode entry, a quantity label set as
 * text, OK and complete slots, and a set-only flag that enables completion.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IContainerListScanContainerView : IBabelView, Basic.IContainerListView
    {
        string Barcode { get; set; }
        string BarcodeLabelText { set; }
        void SetQtyLabelText(string qty);
        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CompleteButtonClickedEvent { get; set; }

        string OkButtonText { set; }
        string CompleteButtonText { set; }

        bool CompleteEnabled { set; }

        /// <summary>
        /// Write-only, so the view displays the already-scanned text but never reports it back.
        /// </summary>
        string AlreadyScannedText { set; }

    }
}
