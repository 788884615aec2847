/*
 * Captures a container pick so it can run later through ICommand: the constructor stores the
 * operation and its five arguments, and Execute passes them to the operation in one call.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public sealed class PickContainer : ICommand
    {
        private PickContainerOperation operation;
        private IContainer container;
        private string status;
        private IDeliverable deliverable;
        private IContainerAction action;
        private bool knownPalletProcessingMode;

        public PickContainer(PickContainerOperation operation, IDeliverable deliverable, IContainer container, string status, IContainerAction action, bool knownPalletProcessingMode)
        {
            this.operation = operation;
            this.container = container;
            this.status = status;
            this.deliverable = deliverable;
            this.action = action;
            this.knownPalletProcessingMode = knownPalletProcessingMode;
        }

        public void Execute()
        {
            // The operation takes the container before the deliverable, which is not the
            // constructor's order, so the stored fields are passed in a different order here.
            operation.Operate(container, status, deliverable, action, knownPalletProcessingMode);
        }
    }
}
