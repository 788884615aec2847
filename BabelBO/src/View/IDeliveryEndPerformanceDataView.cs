/*
 * End-of-trip data contract that inherits the start date, time and distance fields and adds an end
 * plant and a get-only rest time.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryEndPerformanceDataView : IDeliveryStartPerformanceDataView, IBabelView
    {
        string EndPlant { get; set; }
        string RestTime { get; }

        string EndPlantlabelText { set; }
        string RestDescriptionLabelText { set; }
        string RestLabelText { set; }

    }
}
