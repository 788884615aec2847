
namespace Vallalor.Babel.Action.Operation
{
    /// <summary>
    /// An operation of the workflow that an action hands to its command.
    /// </summary>
    public interface IWorkflowOperation
    {
    }
}
