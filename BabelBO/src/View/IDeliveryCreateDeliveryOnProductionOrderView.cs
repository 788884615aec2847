/*
 * Form contract for creating a delivery against a production order, with a production order and
 * header text the caller fills and reads back, their labels, and OK and cancel slots.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryCreateDeliveryOnProductionOrderView : IBabelView
    {
        string ProductionOrder { get; set; }
        string HeaderText { get; set; }

        string ProductionOrderLabelText { set; }
        string HeaderTextLabelText { set; }

        string OkButtonText { set; }
        string CancelButtonText { set; }

        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CancelButtonClicked { get; set; }
    }
}
