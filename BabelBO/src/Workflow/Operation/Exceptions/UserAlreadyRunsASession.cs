/*
 * Exception with only a message, adding no data beyond the base Exception.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Validating;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class UserAlreadyRunsASession : Exception
    {
        public UserAlreadyRunsASession(string message)
            : base(message)
        {

        }
    }
}
