/*
 * Stores a ticket number and an unloading flag and forwards both unchanged to
 * ScanForOfflineTicketOperation once the command is executed.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ScanForOfflineTicket : ICommand
    {
        private ScanForOfflineTicketOperation operation;
        private string number;
        private bool forUnloading;

        public ScanForOfflineTicket(ScanForOfflineTicketOperation operation, string number, bool forUnloading)
        {
            this.operation = operation;
            this.number = number;
            this.forUnloading = forUnloading;
        }

        public void Execute()
        {
            operation.Operate(number, forUnloading);
        }
    }
}
