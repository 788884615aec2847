/*
 * Command that binds an add-container operation to a container and its container services, and
 * runs the operation on them when Execute is called. The arguments are stored as given, and
 * nothing happens before Execute.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerServicesAddContainer : ICommand
	{
		private ContainerServicesAddContainerOperation operation;
  		private IContainer container;
  		private ContainerServices containerServices;
		
		public ContainerServicesAddContainer(ContainerServicesAddContainerOperation operation, IContainer container, ContainerServices containerServices)
		{
  			this.operation = operation;
  			this.container = container;
  			this.containerServices = containerServices;
		}

		public void Execute()
		{
  			operation.Operate(container, containerServices);
  		}
	}
}
