/*
 * Form contract for creating a delivery against a cost center, with a cost center and header text
 * the caller fills and reads back, their labels, and OK and cancel slots.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryCreateDeliveryOnCostcenterView : IBabelView
    {
        string Costcenter { get; set; }
        string HeaderText { get; set; }

        string CostcenterLabelText { set; }
        string HeaderTextLabelText { set; }

        string OkButtonText { set; }
        string CancelButtonText { set; }

        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CancelButtonClicked { get; set; }
    }
}
