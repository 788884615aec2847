using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// This exception may be thrown whenever the action performed during a certain operation
    /// cannot be executed because there is no container scanned due to any reason.
    /// </summary>
    public class NoContainerFoundException : Exception
    {
    }
}
