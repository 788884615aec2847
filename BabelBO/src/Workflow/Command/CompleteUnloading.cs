/*
 * Command wrapper that holds a CompleteUnloadingOperation supplied at construction and runs its
 * parameterless Operate each time Execute is called.
 */
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class CompleteUnloading : ICommand
    {
        private CompleteUnloadingOperation operation; 

        public CompleteUnloading(CompleteUnloadingOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            operation.Operate();
        }
    }
}
