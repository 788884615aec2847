/*
 * Exception without a message, thrown for example by LoadOfflineTicketOperation when loading
 * fails.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class LoadPickableException : Exception
    {
        public LoadPickableException() : base()
        {
        }
    }
}
