/*
 * Colors GetDeliveryButtonColor gives the delivery main screen buttons.
 */
namespace Vallalor.Babel.BO
{
    public enum DeliveryButtonColor
    {
        Green,
        Red,
        Gray
    }
}
