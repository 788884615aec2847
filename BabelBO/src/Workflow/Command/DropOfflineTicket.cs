/*
 * Defers a DropOfflineTicketOperation call: the constructor captures the operation, the
 * OfflineTicket and the dbAction flag, and Execute passes them to Operate unchanged.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    public class DropOfflineTicket : ICommand
    {
        private DropOfflineTicketOperation operation;
        OfflineTicket ot;
        private bool dbAction;

        public DropOfflineTicket(DropOfflineTicketOperation operation, OfflineTicket ot, bool dbAction)
        {
            this.operation = operation;
            this.ot = ot;
            this.dbAction = dbAction;
        }

        #region ICommand Members

        public void Execute()
        {
            // Each call of Execute runs Operate again with the values captured at construction.
            this.operation.Operate(ot, dbAction);
        }
        #endregion
    }
}
