/*
 * Exception carrying a workflow controller; PickContainerOperation catches it and processes that
 * controller in its finally block.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class BreakPalletException : Exception
    {
        private IWorkflowController wc;

        public BreakPalletException(IWorkflowController wc)
        {
            this.wc = wc;
        }

        public IWorkflowController Wc
        {
            get { return wc; }
        }
    }
}
