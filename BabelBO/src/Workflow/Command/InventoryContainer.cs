/*
 * Command that records one container in stocktaking together with an inventory error. The
 * deliverable is not captured at construction; Execute reads session.ScannedDeliverable when it
 * runs, so whatever is scanned at that moment is used.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public sealed class InventoryContainer : ICommand
    {
        private InventoryContainerOperation operation;
        private IContainer container;
        private InventoryError inventoryError;
        private BabelSession session = BabelSession.Instance;

        public InventoryContainer(InventoryContainerOperation operation, IContainer container, InventoryError error)
        {
            this.container = container;
            this.operation = operation;
            inventoryError = error;
        }

        public void Execute()
        {
            operation.Operate(container, session.ScannedDeliverable, inventoryError);
        }
    }
}
