/*
 * Internal to the assembly; it holds just the message supplied when it is thrown.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class InvalidCustomerNumberException : Exception
    {
        public InvalidCustomerNumberException(String message)
            : base(message)
        {
        }
    }
}
