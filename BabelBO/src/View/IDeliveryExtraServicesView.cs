/*
 * Extra-services screen contract on top of the delivery handler view, with a list of
 * AvailableExtraService entries and the current entry read from ExtraService.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliveryExtraServicesView : IDeliveryHandlerView, IBabelView, Basic.IProductListView
    {
        string CancelButtonText { set; }
        string SaveButtonText { set; }

        ButtonClicked CancelButtonClicked { get; set; }
        ButtonClicked SaveButtonClicked { get; set; }

        void ClearExtraServices();
        void AddExtraService(AvailableExtraService service);
        AvailableExtraService ExtraService { get; }

        /// <summary>
        /// Selects an entry by material number string and returns a bool to the caller.
        /// </summary>
        bool SelectExtraService(string matnr);

    }
}
