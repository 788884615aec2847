/*
 * Main delivery screen contract that shows customer and delivery header values as write-only
 * strings and offers eight action buttons: deliver, return, claim, print, extra services, finish,
 * header text and other delivery. Only the ButtonClicked slots are readable, so the view only
 * displays state.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliveryMainView : IBabelView
    {
        string CustomerNoLabelText { set; }
        string KunNr { set; }
        string NameLabelText { set; }
        string Name1 { set; }

        string AddressLabelText { set; }
        string Stras { set; }
        string ZipCity { set; }

        string DeliveryNumberLabelText { set; }
        string DeliveryNumber { set; }
        bool DeliveryNumberVisible { set; }

        string DeliveryDateLabelText { set; }
        string DeliveryDate { set; }

        /// <summary>
        /// Six buttons have visibility flags and five have enable flags; finish and other delivery
        /// have neither, and header text has only a visibility flag.
        /// </summary>
        bool DeliverButtonVisible { set; }
        bool ReturnButtonVisible { set; }
        bool ClaimButtonVisible { set; }
        bool ExtraServiceButtonVisible { set; }
        bool HeaderTextButtonVisible { set; }
        bool PrintButtonVisible { set; }

        bool DeliverButtonEnable { set; }
        bool ReturnButtonEnable { set; }
        bool ClaimButtonEnable { set; }
        bool ExtraServiceButtonEnable { set; }
        bool PrintButtonEnable { set; }

        string DeliveryButtonText { set; }
        string ReturnButtonText { set; }
        string ClaimButtonText { set; }
        string PrintNoteButtonText { set; }
        string SpecialServicesButtonText { set; }
        string FinishDeliveryButtonText { set; }
        string HeaderTextButtonText { set; }
        string OtherDeliveryButtonText { set; }

        ButtonClicked DeliverClicked { get; set; }
        ButtonClicked ReturnClicked { get; set; }
        ButtonClicked ClaimClicked { get; set; }
        ButtonClicked PrintNoteClicked { get; set; }
        ButtonClicked ExtraServicesClicked { get; set; }
        ButtonClicked FinishDeliveryClicked { get; set; }
        ButtonClicked HeaderTextClicked { get; set; }
        ButtonClicked OtherDeliveryClicked { get; set; }

        /// <summary>
        /// Write-only flags that tell the view the delivery is on a cost center or on a production
        /// order.
        /// </summary>
        bool DeliverCostcenter { set; }
        bool DeliverProductionOrder { set; }

        /// <summary>
        /// Lets the caller run the finish action from code rather than through a button press.
        /// </summary>
        void PerformFinishClick();

        /// <summary>
        /// Button styling is chosen with a single DeliveryButtonsStyle value.
        /// </summary>
        void SetButtonsStyle(DeliveryButtonsStyle style);
    }
}
