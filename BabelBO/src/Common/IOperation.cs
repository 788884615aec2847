
namespace Vallalor.Babel.Common
{
    /// <summary>
    /// An operation of the workflow; a command carries it out (see Workflow.Command).
    /// </summary>
    public interface IOperation
    {
    }
}
