/*
 * Claim-data entry contract with an order reason list built by ClearOrderReasons and
 * AddOrderReason and read through the get-only Description as an OrderReason, plus a document
 * number whose field and label can each be hidden.
 */
using Vallalor.Babel.BO;
namespace Vallalor.Babel.View
{
    public interface IDeliveryEnterClaimDataView : IBabelView
    {
        bool OrderReasonsVisible { get; set; }
        OrderReason Description { get; }

        /// <summary>
        /// OK uses the ClaimDataOkClicked type, while cancel uses ButtonClicked.
        /// </summary>
        ClaimDataOkClicked OkButtonClicked { get; set; }
        ButtonClicked CancelButtonClicked { get; set; }

        void ClearOrderReasons();

        string DescriptionLabelText { set; }
        string DocumentNumberLabelText { set; }
        string OkButtonText { set; }
        string CancelButtonText { set; }
        string DocumentNumber { get; set; }

        bool DocumentNumberVisible { set; }
        bool DocumentNumberLabelVisible { set; }
        
        void AddOrderReason(OrderReason reason);
    }
}
