/*
 * Start screen contract for deliveries, where the user enters a delivery number or chooses new
 * delivery, delivery on cost center or production order, stock delivery, exit, sync or delete
 * offline data. Each of these buttons has its own text and ButtonClicked slot, and most have a
 * visibility flag, so the caller decides what appears. Apart from the delivery number, only
 * OkButtonEnabled and the offline-data checkbox can be read back.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliveryEnterDeliveryNumberView : IBabelView
    {
        string DeliveryNumber { get; set; }
        string DeliveryNoLabelText { set; }
        string NewDeliveryButtonText { set; }
        string OkButtonText { set; }
        string NewDeliveryOnCostcenterButtonText { set; }
        string NewDeliveryOnProductionOrderText { set; }
        string ExitButtonText { set; }
        string NewDeliveryStockButtonText { set; }
        string SyncButtonText { set; }
        string DeleteOfflineDataButtonText { set; }
        /// <summary>
        /// The checkbox and the delete button have separate visibility flags, so either can be
        /// shown without the other.
        /// </summary>
        bool DeleteOfflineDataCheckBoxChecked { get; set; }

        bool DeleteOfflineDataCheckBoxVisible { set; }
        bool DeleteOfflineDataButtonVisible { set; }

        bool NewDeliveryVisible { set; }
        bool DeliverStockVisible { set; }
        bool DeliverOnCostcenterVisible { set; }
        bool DeliverOnProductionOrderVisible { set; }
        bool ExitButtonVisible { set; }
        
        bool SyncButtonVisible { set; }
        /// <summary>
        /// Readable, so the caller can check the current OK state; SyncButtonEnabled is write-only.
        /// </summary>
        bool OkButtonEnabled { get; set; }
        bool SyncButtonEnabled { set; }

        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked ExitButtonClicked { get; set; }
        ButtonClicked DeleteOfflineDataButtonClicked { get; set; }
        ButtonClicked NewDeliveryButtonClicked { get; set; }
        ButtonClicked NewDeliveryOnCostcenterButtonClicked { get; set; }
        ButtonClicked NewDeliveryOnProductionOrderButtonClicked { get; set; }
        ButtonClicked NewDeliveryStockButtonClicked { get; set; }
        ButtonClicked SyncButtonClicked { get; set; }

    }
}
