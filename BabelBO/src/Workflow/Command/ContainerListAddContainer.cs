/*
 * Command that binds a container and a return plant to an add-container operation. The work
 * happens only when Execute passes the stored values to Operate.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerListAddContainer : ICommand
    {
        private ContainerListAddContainerOperation operation;
        private IContainer container;
        private string returnPlant;

        public ContainerListAddContainer(ContainerListAddContainerOperation operation, IContainer container,
            string returnPlant)
        {
            this.operation = operation;
            this.container = container;
            this.returnPlant = returnPlant;
        }

        public void Execute()
        {
            operation.Operate(container, returnPlant);
        }
    }
}
