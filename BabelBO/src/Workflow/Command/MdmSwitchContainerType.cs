/*
 * Command that captures a container, a no-deaggregation flag and an operation, and forwards both
 * values to the operation only when Execute runs, so nothing happens at construction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class MdmSwitchContainerType : ICommand
    {
         private MdmSwitchContainerTypeOperation operation;
		 private IContainer container;
        private bool noDeaggregation;

        public MdmSwitchContainerType(MdmSwitchContainerTypeOperation operation, IContainer container, bool noDeaggregation)
        {
            this.operation = operation;
            this.container = container;
            this.noDeaggregation = noDeaggregation;
        }

        #region ICommand Member

        public void Execute()
        {
            operation.Operate(container, noDeaggregation);
        }

        #endregion
    }
}
