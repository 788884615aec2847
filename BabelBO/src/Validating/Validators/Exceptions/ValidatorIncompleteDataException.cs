/*
 * Exception that only carries a message and passes it unchanged to Exception.
 */
using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class ValidatorIncompleteDataException : Exception
    {
        public ValidatorIncompleteDataException(string message)
            : base(message)
        {
        }
    }
}
