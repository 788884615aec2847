/*
 * Batch analysis view with three settable button callbacks and a barcode list handled through
 * InitContainerList and AddBarcode. Every text and flag property is write-only, covering labels
 * and values for batch, product, filling station and user and some visibility switches, so callers
 * cannot read back what was shown.
 */
namespace Vallalor.Babel.View
{
	public interface IAnalysisBatchMainView : IBabelView
	{
		ButtonClicked AnalysisSuccessfulButtonClicked { get; set; }
		ButtonClicked AnalysisNotSuccessfulButtonClicked { get; set; }
		ButtonClicked CancelButtonClicked { get; set; }

		void AddBarcode(string barcode);
		string AnalysisNotSuccessfulButtonText { set; }
		bool AnalysisNotSuccessfulButtonVisible { set; }
		string AnalysisSuccessfulButtonText { set; }
		string BarcodeColumnText { set; }
		string BatchNumber { set; }
		string BatchSize { set; }
		string ChargeLabelText { set; }
		string ChargeSizeLabelText { set; }
		string FillingStation { set; }
		string FillingStationLabelText { set; }
		bool FillingStationVisible { set; }
		void InitContainerList();
		string ProductDescription { set; }
		string ProductLabelText { set; }
        string User { set; }
        string UserLabelText { set; }
        bool UserVisible { set; }
    }
}
