/*
 * Message-less exception that the session code rethrows or leaves unlogged rather than handling.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class WasConnectionErrorException : Exception
    {
        public WasConnectionErrorException()
            : base()
        {
        }
    }
}
