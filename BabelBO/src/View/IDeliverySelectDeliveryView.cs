/*
 * Delivery selection contract where candidates are added with a number, a display text and the
 * Delivery object, and the chosen number is read back from DeliveryNumber.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliverySelectDeliveryView : IBabelView
    {
        string DeliveryNumber { get; set; }

        string CustomerNoLabelText { set; }
        string CustomerNameLabelText { set; }
        string CustomerAddressLabelText { set; }

        string DeliveryNumberLabelText { set; }
        string OkButtonText { set; }

        /// <summary>
        /// Selection change is typed ButtonClicked, like the OK slot.
        /// </summary>
        ButtonClicked DeliveryNumberSelectionChanged { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        void AddDeliveryNumber(string number, string displayedText, Delivery delivery);

        void ClearDeliveries();
    }
}
