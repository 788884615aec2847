/*
 * Form contract for creating a stock delivery that combines the base view with the vehicle and
 * driver fields of IDeliveryView. Supplying plant, purchasing organisation and purchasing group
 * are editable strings, and the last two have enable flags. The receiving plant is held both as a
 * Plant object and as typed text, and it has its own list and change slots.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliveryCreateDeliveryStockView : IBabelView, IDeliveryView
    {
        string SupplyingPlant { get; set; }
        string PurchOrg { get; set; }
        string PurchGroup { get; set; }
        bool EmtpiesCheckBoxChecked { get; set; }
        bool ConfirmStatusChangeCheckBoxChecked { get; set; }
        Plant ReceivingPlant { get; set; }
        string ReceivingPlantText { get; set; }

        string SupplyingPlantLabelText { set; }
        string PurchOrgLabelText { set; }
        string PurchGroupLabelText { set; }
        string EmptiesCheckBoxText { set; }
        string ConfirmStatusChangeCheckBoxText { set; }
        string ReceivingPlantLabelText { set; }

        string OkButtonText { set; }

        bool PurchOrgEnabled { set; }
        bool PurchGroupEnabled { set; }

        ButtonClicked OkButtonClicked { get; set; }
        /// <summary>
        /// Typed entry and list selection each get their own slot, and the view has a matching Set
        /// call for each.
        /// </summary>
        ButtonClicked ReceivingPlantChanged { get; set; }
        ButtonClicked SelectedRecPlantChanged { get; set; }

        /// <summary>
        /// The plant list can be rebuilt by calling ClearReceivingPlants and then AddReceivingPlant
        /// once for each Plant.
        /// </summary>
        void ClearReceivingPlants();
        void AddReceivingPlant(Plant p);
        void SetEnteredReceivingPlant();
        void SetSelectedReceivingPlant();

    }
}
