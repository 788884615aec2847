/*
 * Single-method command that IWorkflowControllerFactory maps to a workflow controller.
 */
namespace Vallalor.Babel.Workflow.Command
{
    public interface ICommand
    {
        void Execute();
    }
}
