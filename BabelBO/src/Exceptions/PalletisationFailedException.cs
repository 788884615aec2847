/*
 * An exception type carrying no message or data; the type itself is the only signal.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    class PalletisationFailedException : Exception
    {
        public PalletisationFailedException()
        { 
        }
    }
}
