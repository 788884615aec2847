/*
 * View offering scrap gas, scrap all, downgrade and cancel actions as settable callbacks. Only the
 * downgrade button can be hidden.
 */
namespace Vallalor.Babel.View
{
	public interface IAnalysisNotPassedView : IBabelView
	{
		ButtonClicked ScrapGasButtonClicked { get; set; }
		ButtonClicked ScrapAllButtonClicked { get; set; }
		ButtonClicked DowngradeButtonClicked { get; set; }
		ButtonClicked CancelButtonClicked { get; set; }

		string CancelButtonText { set; }
		string DowngradeButtonText { set; }
		bool DowngradeButtonVisible { set; }
		string ScrapAllButtonText { set; }
		string ScrapGasButtonText { set; }
	}
}
