/*
 * Command that stores a fill batch, a container and a container action when it is built. Execute
 * passes all three to the fill operation in that order; nothing runs until Execute is called.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class FillContainer : ICommand
    {
        private FillContainerOperation operation;
        private FillBatch fillBatch;
        private IContainer container;
        private IContainerAction action;

        public FillContainer(FillContainerOperation operation, FillBatch fillBatch, IContainer container,
            IContainerAction action)
        {
            this.operation = operation;
            this.fillBatch = fillBatch;
            this.container = container;
            this.action = action;
        }

        public void Execute()
        {
            operation.Operate(fillBatch, container, action);
        }
    }
}
