/*
 * Exception type that only passes its message on to Exception and holds no further state.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    internal class ContainerLockedException : Exception
    {
        public ContainerLockedException(string message) : base(message)
        {
        }
    }
}
