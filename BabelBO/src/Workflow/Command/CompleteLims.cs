/*
 * Command pairing a CompleteLimsOperation with a LimsFillBatch. Execute passes the batch to the
 * operation, so nothing runs until the command is executed, for example by a workflow controller.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command {
    class CompleteLims : ICommand {
         private Vallalor.Babel.Workflow.Operation.CompleteLimsOperation operation;

        private Vallalor.Babel.Process.LimsFillBatch fillBatch;

        public CompleteLims(Vallalor.Babel.Workflow.Operation.CompleteLimsOperation operation, LimsFillBatch fillBatch) {
            this.operation = operation;
            this.fillBatch = fillBatch;
        }

        public void Execute() {
           operation.Operate(fillBatch);
        }
    }
}
