/*
 * Process order entry contract with one readable process order value, its label, and OK and cancel
 * slots.
 */
namespace Vallalor.Babel.View
{
    public interface IFillEnterProcessOrderView : IBabelView
    {
        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CancelButtonClickedEvent { get; set; }
        string ProcessOrderLabelText { set; }
        string OkButtonText { set; }
        string CancelButtonText { set; }
        string ProcessOrder { get; set; }
    }
}
