/*
 * Wraps a CompleteAnalysisOperation as an internal ICommand: the constructor stores the operation
 * and the Analysing object, and Execute hands that object to the operation.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    internal class CompleteAnalysis : ICommand
    {
        private CompleteAnalysisOperation operation;

        private Analysing analysing;

        public CompleteAnalysis(CompleteAnalysisOperation operation, Analysing analysing)
        {
            this.operation = operation;
            this.analysing = analysing;
        }
        #region ICommand Members

        public void Execute()
        {
            // Each Execute call repeats the operation.
            operation.Operate(analysing);
        }

        #endregion
    }
}
