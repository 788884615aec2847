/*
 * Claimed-containers screen contract that adds cancel, save, print and change-product buttons to
 * the delivery handler view, with enable flags for print and change product. BarcodeMode is
 * readable and writable, so the caller can switch it and query it.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryClaimedContainersView : IDeliveryHandlerView, IBabelView, Basic.IProductListView
    {
        string CancelButtonText { set; }
        string SaveButtonText { set; }
        string PrintButtonText { set; }
        string ChangeProductButtonText { set; }

        bool PrintEnabled { set; }
        bool ChangeProductEnabled { set; }

        ButtonClicked CancelButtonClicked { get; set; }
        ButtonClicked SaveButtonClicked { get; set; }
        ButtonClicked PrintButtonClicked { get; set; }
        ButtonClicked SelectProductButtonClicked { get; set; }

        bool BarcodeMode { get; set; }
    }
}
