/*
 * Empty-containers screen contract that adds cancel, save and change-product buttons to the
 * delivery handler view; change product has separate enable and visibility flags, so it can be
 * shown disabled or hidden.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryEmptyContainersView : IDeliveryHandlerView, IBabelView, Basic.IProductListView
    {
        string CancelButtonText { set; }
        string SaveButtonText { set; }
        string ChangeProductButtonText { set; }

        bool ChangeProductEnabled { set; }
        bool ChangeProductVisible { set; }

        ButtonClicked CancelButtonClicked { get; set; }
        ButtonClicked SaveButtonClicked { get; set; }
        ButtonClicked SelectProductButtonClicked { get; set; }
    }
}
