/*
 * Holds a temporary and an existing container and, when executed, passes them to
 * MapContainerOperation in that order, so the mapping runs only when the caller executes the
 * command.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class MapContainer : ICommand
    {
        private IContainer temporaryContainer;
        private IContainer existingContainer;
        private MapContainerOperation operation;

        public MapContainer(MapContainerOperation operation, IContainer temporaryContainer, IContainer existingContainer)
        {
            this.operation = operation;
            this.existingContainer = existingContainer;
            this.temporaryContainer = temporaryContainer;
        }

        public void Execute()
        {
            operation.Operate(temporaryContainer, existingContainer);
        }
    }
}
