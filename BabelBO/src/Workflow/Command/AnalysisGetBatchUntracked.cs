/*
 * Wraps an AnalysisGetBatchUntrackedOperation as a command: the operation is stored at
 * construction and Execute calls its parameterless Operate, so all work and any exceptions come
 * from the operation.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class AnalysisGetBatchUntracked: ICommand
    {
        #region PrivateMemebers
        private AnalysisGetBatchUntrackedOperation operation;
        #endregion // PrivateMemebers

        #region ConstructionDestruction
        public AnalysisGetBatchUntracked(AnalysisGetBatchUntrackedOperation operation)
        {
            this.operation = operation;
        }

        #endregion // ConstructionDestruction

        #region Methods

        public void Execute()
        {
            operation.Operate();
        }
        #endregion // Methods
    }
}
