using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// This exception may be thrown whenever an operation meets an invalid storage location.
    /// </summary>
    public class InvalidStorageLocationException : Exception
    {
    }
}
