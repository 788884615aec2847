/*
 * Trip start data contract where date, time, distance and unit are entered as strings, the unit
 * comes from a list built by ClearDistanceUnits and AddDistanceUnit, and there is an OK slot. The
 * end-of-trip view extends it.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryStartPerformanceDataView : IBabelView
    {
        string Date { get; set; }
        string Time { get; set; }
        string Distance { get; set; }
        string DistanceUnit { get; set; }

        string DateLabelText { set; }
        string TimeLabelText { set; }
        string DistanceLabelText { set; }
        string DistanceUnitLabelText { set; }
        string OkButtonText { set; }

        ButtonClicked OkButtonClickedEvent { get; set; }

        void AddDistanceUnit(string unit);
        void ClearDistanceUnits();

    }
}
