/*
 * Exception that carries a container state code; isFull is true only when that code is exactly
 * "02", so null or any other code reads as not full.
 */
using Vallalor.Babel.Workflow.Helper;
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class WrongContainerStateException : Exception
    {
        private string state;

        public WrongContainerStateException(string state)
        {
            this.state = state;
        }

        public bool isFull
        {
            get
            {
                return "02".Equals(state);
            }
        }
    }
}
