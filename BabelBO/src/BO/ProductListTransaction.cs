/*
 * Process kinds a product list is built for. None comes last with underlying value 10, so the
 * default value is Picking.
 */
namespace Vallalor.Babel.BO
{
    public enum ProductListTransaction
    {
        Picking,
        DeliveryDeliver,
        DeliveryReturn,
        DeliveryClaim,
        DeliveryExtraservice,
        Palletisation,
        Sorting,
        StockTacking,
        TollManufacturing,
        Unloading,
        None
    }
}
