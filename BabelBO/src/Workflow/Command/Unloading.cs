/*
 * Command with no data of its own; Execute only runs UnloadingOperation.Operate without arguments.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class Unloading : ICommand
    {
        private UnloadingOperation operation;

        public Unloading(UnloadingOperation operation)
        {
            this.operation = operation;
        }

        public void Execute()
        {
            operation.Operate();
        }
    }
}
