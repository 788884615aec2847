/*
 * Declares an exception type that carries no message or data of its own.
 */
using System;
namespace Vallalor.Babel.Exceptions
{
    public class PalletAlreadyPickedException : Exception
    {
        public PalletAlreadyPickedException()
            : base() { }
    }

}
