/*
 * Process order and filling station entry for mass product filling, with a get-only flag that
 * tells whether the station field has focus.
 */
using Vallalor.Babel.BO;


namespace Vallalor.Babel.View
{
    public interface IFillMassProductEnterProcessOrderView : IBabelView
    {
        ButtonClicked OkButtonClickedEvent { get; set; }
        string OkButtonText { set; }
        string ProcessOrder { get; set; }
        string ProcessOrderLabelText { set; }
        string FillingStation { get; set; }
        string FillingStationLabelText { set; }

        bool FillingStationFocused { get; }

    }
}
