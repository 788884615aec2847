/*
 * Carries no message or data; catching code recognises it by type only.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class EmptyDeliveryReasonException : Exception
    {
        public EmptyDeliveryReasonException() : base()
        {}
    }
}
