/*
 * Kinds of container list positions, including None for no kind.
 */
namespace Vallalor.Babel.BO
{
    public enum ContainerListPositionType
    {
        GoodsMovement,
        Delivery,
        Unchanged,
        CostCenter,
        ProductionOrder,
        None
    }
}
