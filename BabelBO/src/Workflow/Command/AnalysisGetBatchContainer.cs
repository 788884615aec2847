/*
 * Command wrapper that defers AnalysisGetBatchContainerOperation: the operation is injected at
 * construction and runs only when Execute is called.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    internal class AnalysisGetBatchContainer : ICommand
    {
        private AnalysisGetBatchContainerOperation operation;

        public AnalysisGetBatchContainer(AnalysisGetBatchContainerOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            operation.Operate();
        }
    }
}
