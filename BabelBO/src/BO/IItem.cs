/*
 * A document line with material, item number and a settable actual quantity. Its picked containers
 * are read by index alongside PickedContainerCount.
 */
namespace Vallalor.Babel.BO
{
    public interface IItem
    {
        int PickedContainerCount { get; }
        decimal QuantityActual { get; set; }
        string ItemNumber { get; set; }
        string MatNr { get; set; }

        IContainer GetPickedContainer(int index);

        bool ContainerIsAlreadyPicked(IContainer container);
    }
}
