/*
 * Exception that carries no message or data beyond its type.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class GotoMdmException : Exception
    {
        public GotoMdmException() : base() { }
    }
}
