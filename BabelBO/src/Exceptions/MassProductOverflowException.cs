/*
 * Marker exception whose only constructor takes no message or data.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class MassProductOverflowException : Exception
    {
        public MassProductOverflowException() : base() { }
    }
}
