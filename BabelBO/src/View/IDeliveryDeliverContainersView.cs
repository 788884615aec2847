/*
 * Deliver-containers screen contract made of the delivery handler view plus cancel and save texts
 * and slots.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryDeliverContainersView : IDeliveryHandlerView, IBabelView, Basic.IProductListView
    {
        string CancelButtonText { set; }
        string SaveButtonText { set; }

        ButtonClicked CancelButtonClicked { get; set; }
        ButtonClicked SaveButtonClicked { get; set; }
    }
}
