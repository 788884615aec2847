using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Droid.Workflow
{
    /// <summary>
    /// Hands out a controller that runs the command, within a local database transaction when
    /// asked to.
    /// </summary>
    class AndroidWorkflowControllerFactory : IWorkflowControllerFactory
    {
        public AndroidWorkflowControllerFactory()
        {
        }

        public IWorkflowController GetWorkflowController(ICommand command)
        {
            return new AndroidWorkflowController(command);
        }
    }
}
