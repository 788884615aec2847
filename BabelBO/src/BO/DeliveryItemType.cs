namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Explicit values start at 1; AnyDeliver, AnyReturn and DeliverReturnsPo group several kinds.
    /// </summary>
    public enum DeliveryItemType
    {
        Return = 1,
        Claim = 2,
        Service = 3,
        Component = 4,
        Stock = 5,
        Outbound = 6,
        AnyDeliver = 7,
        AnyReturn = 8,
        DeliverReturnsPo = 9,
        /// <summary>
        /// Containers delivered to the customer: the same kinds as AnyDeliver.
        /// </summary>
        Delivery = AnyDeliver,
        /// <summary>
        /// Mass products booked with the services of a delivery.
        /// </summary>
        Expendables = 10,
        /// <summary>
        /// Containers loaded in addition to the items of a delivery.
        /// </summary>
        ExtraLoad = 11
    }
}
