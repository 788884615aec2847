/*
 * Manages a collection of picked containers: add, remove, clear, fetch one by index, and test for
 * an existing pick.
 */
namespace Vallalor.Babel.BO
{
    public interface IPickable
    {
        void AddPickedContainer(IContainer container);

        void RemovePickedContainer(IContainer container);

        IContainer GetPickedContainer(int index);

        void ClearPickedItems();

        bool ContainerIsAlreadyPicked(IContainer container);
    }
}
