/*
 * Command that stores container services and an update flag, then passes both to its operation
 * when Execute is called. The class has no access modifier, so it is internal to its assembly.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    class CompleteContainerServices : ICommand
    {
        private CompleteContainerServicesOperation operation;
        private ContainerServices containerServices;
        private bool updateEntries;

        public CompleteContainerServices(CompleteContainerServicesOperation operation, ContainerServices containerServices, bool updateEntries)
        {
            this.operation = operation;
            this.containerServices = containerServices;
            this.updateEntries = updateEntries;
        }

        public void Execute()
        {
            operation.Operate(containerServices, updateEntries);
        }
    }
}
