/*
 * Asks the session to complete the given LIMS fill batch and aborts the action with
 * ActionAbortedException when the session reports failure.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    internal class CompleteLimsOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(LimsFillBatch fillbatch)
        {
            if (!session.CompleteLims(fillbatch))
            {
                throw new ActionAbortedException();
            }
        }
    }
}
