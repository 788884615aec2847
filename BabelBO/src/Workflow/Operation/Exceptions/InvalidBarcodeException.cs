/*
 * Assembly-internal exception whose only content is the message passed by the thrower.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class InvalidBarcodeException : Exception
    {
        public InvalidBarcodeException(String message) : base(message)
        {
        }
    }
}
