/*
 * Defines a loading screen. The caller reads and writes a Number, then fills the view with
 * SetShipment and AddDelivery, which take Shipment and Delivery objects, and can empty it with
 * Clear. TourNodeText and DeliveryNodeText are write-only captions beside the Add and OK slots.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View.Load
{
    public interface ILoadEnterSapDocNumberView : IBabelView
    {
        ButtonClicked AddButtonClicked
        {
            get;
            set;
        }

        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        string AddButtonText
        {
            set;
        }

        void AddDelivery(Delivery delivery);

        void Clear();

        string DeliveryNodeText
        {
            set;
        }

        string DeliveryTourNumberLabelText
        {
            set;
        }

        string LoadedLabelText
        {
            set;
        }

        string Number
        {
            get; set;
        }

        string OkButtonText
        {
            set;
        }

        void SetShipment(Shipment shipment);

        string TourNodeText
        {
            set;
        }
    }
}
