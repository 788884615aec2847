/*
 * Captures an operation, a filling and an inspection plan when built, and forwards the filling and
 * the plan to the operation when a workflow controller calls Execute.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Exceptions;


namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Command that reads a process order for a filling and an inspection plan.
    /// </summary>
    public class ReadProcessOrder :ICommand
    {

        private ReadProcessOrderOperation operation;
        private Filling filling;
        private string inspectionPlan;

        /// <summary>
        /// The arguments are stored unchecked, so a null filling or plan reaches the operation
        /// unchanged when Execute runs.
        /// </summary>
        public ReadProcessOrder(ReadProcessOrderOperation operation, Filling filling, string inspectionPlan)
        {
            this.operation = operation;
            this.filling = filling;
            this.inspectionPlan = inspectionPlan;
        }

        #region ICommand Members

        public void Execute()
        {
            operation.Operate(filling, inspectionPlan);
        }

        #endregion
    }
}
