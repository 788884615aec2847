/*
 * Exception type carrying only a message, passed unchanged to Exception.
 */
using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class NoValidMaterialException : Exception
    {
        public NoValidMaterialException(string message) : base(message)
        {}
    }
}
