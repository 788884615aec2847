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
        DeliverReturnsPo = 9
    }
}
