namespace Vallalor.Babel.Droid.CardView.DeliverableList
{
    /// <summary>
    /// Row layout of a deliverable list: shipments with their deliveries when loading a vehicle,
    /// single deliveries otherwise.
    /// </summary>
    public enum DeliverableListLayoutType
    {
        LoadVehicle,
        Delivery
    }
}
