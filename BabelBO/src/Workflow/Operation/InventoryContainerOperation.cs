using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Handles the Inventory Operation.
    /// </summary>
    public sealed class InventoryContainerOperation
    {
        #region Attributes

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion

        #region Public Methods

        /// <summary>
        /// Calls all needed CylinderOperations
        /// </summary>
        /// <param name="container">The container to process</param>
        /// <param name="deliverable">The deliverable</param>
        /// <param name="error">The error if the transaction was doomed.</param>
        public void Operate(IContainer container, IDeliverable deliverable, InventoryError error)
        {
            // The cast gives null for a deliverable that is not an Inventory, and the next line
            // then throws NullReferenceException.
            Inventory inventory = deliverable as Inventory;
			// With no current inventory item the container cannot be counted, so it is reported as
			// not needed.
			if (inventory.CurrentItem == null)
				throw new ContainerNotNeededException();
            // The error value, which may describe a doomed transaction, is stored with the picked
            // container.
            inventory.CurrentItem.AddPickedContainer(container, error);
		}

        #endregion
    }
}
