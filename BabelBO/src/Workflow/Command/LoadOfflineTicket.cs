/*
 * Adapts LoadOfflineTicketOperation to ICommand, so that a workflow controller can run it through
 * Execute.
 */
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Command wrapping LoadOfflineTicketOperation; the ticket comes from the session.
    /// </summary>
    public class LoadOfflineTicket : ICommand
    {
        private LoadOfflineTicketOperation operation;

        public LoadOfflineTicket(LoadOfflineTicketOperation operation)
        {
            this.operation = operation;
        }

        #region ICommand Members

        public void Execute()
        {
            // No arguments are passed, and the command holds nothing but the operation, so
            // executing it again simply calls Operate again.
            operation.Operate();
        }

        #endregion
    }
}
