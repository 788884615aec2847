/*
 * Exception with only a parameterless constructor, adding no message or data.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class EmptyPasswdException : Exception
    {
        public EmptyPasswdException() : base()
        {
        }
    }
}
