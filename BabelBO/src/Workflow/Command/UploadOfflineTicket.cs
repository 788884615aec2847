/*
 * Command with no parameters: Execute only triggers the upload operation it was built with.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class UploadOfflineTicket : ICommand
    {
        private UploadOfflineTicketOperation operation;

        public UploadOfflineTicket(UploadOfflineTicketOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            operation.Operate();
        }
    }
}
