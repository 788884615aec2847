/*
 * Exception without members, identified only by its type when caught.
 */
using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class EmptyDeliveryNumberException : Exception
    {
    }
}
