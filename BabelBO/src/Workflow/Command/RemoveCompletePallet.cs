/*
 * Holds only a RemoveCompletePalletOperation and calls its parameterless Operate on Execute, so
 * the command carries no data of its own.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class RemoveCompletePallet : ICommand
    {
        private RemoveCompletePalletOperation operation;

        public RemoveCompletePallet(RemoveCompletePalletOperation operation)
        {
            this.operation = operation;
        }
        #region ICommand Members

        public void Execute()
        {
            operation.Operate();
        }

        #endregion
    }
}
