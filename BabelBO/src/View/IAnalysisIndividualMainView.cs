/*
 * View for individual analysis with four button callbacks and a Barcode property that can be read
 * and written. A barcode list is managed by AddBarcode and ClearBarcodes, and the quantity label
 * is set through SetQtyLabelText rather than a property.
 */
namespace Vallalor.Babel.View
{
    public interface IAnalysisIndividualMainView : IBabelView
    {
        ButtonClicked AnalysisNotSuccessfulButtonClicked { get; set; }
        ButtonClicked AnalysisSuccessfulButtonClicked { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CancelButtonClicked { get; set; }

        void AddBarcode(string barcode);
        string AlreadyScannedText { set; }
        string AnalysisNotSuccessfulButtonText { set; }
        bool AnalysisNotSuccessfulButtonVisible { set; }
        string AnalysisSuccessfulButtonText { set; }
        string Barcode { get; set; }
        string BarcodeLabelText { set; }
        string CancelButtonText { set; }
        void ClearBarcodes();
        string OkButtonText { set; }
        string ProductLabelText { set; }
        void SetQtyLabelText(string qty);
    }
}
