/*
 * Vehicle and driver fields shared by the delivery creation forms; unlike the other contracts it
 * does not extend IBabelView. Each of its three fields has readable visibility and mandatory
 * flags, a value and a label.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryView
    {
        bool VehicleIdVisible { get; set; }
        bool VehicleIdMandatory { get; set; }
        string VehicleId { get; set; }
        string VehicleIdLabelText { set; }

        bool DriverNameVisible { get; set; }
        bool DriverNameMandatory { get; set; }
        string DriverName { get; set; }
        string DriverNameLabelText { set; }

        bool DriverIdVisible { get; set; }
        bool DriverIdMandatory { get; set; }
        string DriverId { get; set; }
        string DriverIdLabelText { set; }
        
    }
}
