/*
 * Defers a LoadInventoryOperation call: the constructor captures the operation and five strings,
 * and Execute passes them to Operate in the order inventory, storage location, stock type, status
 * and fiscal year.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class LoadInventory : ICommand
    {
        LoadInventoryOperation operation;
        /// <summary>
        /// The empty-string initializers are always replaced by the constructor's arguments,
        /// including null if null is passed.
        /// </summary>
        string inventory = string.Empty;
        string storageLocation = string.Empty;
        string stockType = string.Empty;
        string status = string.Empty;
        string fiscalYear = string.Empty;

        public LoadInventory(LoadInventoryOperation operation, string inventory, string storageLocation, string stockType, string status, string fiscalYear)
        {
            this.operation = operation;
            this.inventory = inventory;
            this.storageLocation = storageLocation;
            this.stockType = stockType;
            this.status = status;
            this.fiscalYear = fiscalYear;
        }
        #region ICommand Members

        public void Execute()
        {
            operation.Operate(inventory, storageLocation, stockType, status, fiscalYear);
        }
        #endregion
    }
}
