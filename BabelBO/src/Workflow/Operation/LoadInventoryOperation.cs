/*
 * Loads an inventory from the session by its five keys and stores it as
 * session.ScannedDeliverable. If no inventory comes back, it throws ActionAbortedException
 * instead.
 */
namespace Vallalor.Babel.Workflow.Operation
{
    #region
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    #endregion

    public class LoadInventoryOperation
    {
        /// <summary>
        /// The session instance is captured when the operation is constructed.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        public void Operate(string inventory, string storageLocation, string stockType, string status, string fiscalYear)
        {
            Inventory newInventory = session.GetInventory(inventory, storageLocation, stockType, status, fiscalYear);
            // A null result throws, so ScannedDeliverable keeps its earlier value.
            if (newInventory == null)
            {
                throw new ActionAbortedException();
            }

            session.ScannedDeliverable = newInventory;
        }
    }
}
