/*
 * An exception type with no members of its own, told apart only by its type when caught.
 */
namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class DeliveryNumberAlreadyExistsException : System.Exception
    {
    }
}
