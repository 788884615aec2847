using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// This exception may be thrown whenever the action performed during a certain operation
    /// has been aborted.
    /// </summary>
    public class ActionAbortedException : Exception
    {
    }
}
