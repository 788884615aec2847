/*
 * Command holding a completion operation and a fill batch. Execute passes the batch to the
 * operation's Operate, so the filling is completed only when the command runs.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    class CompleteFilling : ICommand
    {
        private CompleteFillingOperation operation;
        private FillBatch fillBatch;

        public CompleteFilling(CompleteFillingOperation operation, FillBatch fillBatch)
        {
            this.operation = operation;
            this.fillBatch = fillBatch;
        }

        public void Execute()
        {
            operation.Operate(fillBatch);
        }
    }
}
