/*
 * Holds no message or data; handlers identify the case by its type.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class InitialPasswdException : Exception
    {
        public InitialPasswdException() : base()
        {}
    }
}
