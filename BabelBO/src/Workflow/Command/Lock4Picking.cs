/*
 * Command that stores a Lock4PickingOperation and a deliverable, and on Execute passes that
 * deliverable to the operation's Operate method.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    class Lock4Picking : ICommand
    {

        private Lock4PickingOperation operation;
        private IDeliverable deliverable;


        public Lock4Picking(Lock4PickingOperation operation, IDeliverable deliverable)
        {
            this.operation = operation;
            this.deliverable = deliverable;
        }

        public void Execute()
        {
           this.operation.Operate(this.deliverable);
        }
    }
}
