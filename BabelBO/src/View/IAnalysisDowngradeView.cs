/*
 * View with OK, cancel and ProductNumberChanged callbacks. ProductNumber is the only text property
 * that can also be read back.
 */
namespace Vallalor.Babel.View
{
	public interface IAnalysisDowngradeView : IBabelView
	{
		ButtonClicked OkButtonClicked { get; set; }
		ButtonClicked CancelButtonClicked { get; set; }
		ProductNumberChanged ProductNumberChanged { get; set; }

		string CancelButtonText { set; }
		string OkButtonText { set; }
		string ProductDescriptionLabelText { set; }
		string ProductLabelText { set; }
		string ProductNumber { get; set; }
	}
}
