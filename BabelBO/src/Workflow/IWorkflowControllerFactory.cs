/*
 * Maps an ICommand to an IWorkflowController.
 */
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Workflow
{
    public interface IWorkflowControllerFactory
    {
        IWorkflowController GetWorkflowController(ICommand command);
    }
}
