/*
 * Completes a fill batch through the session and turns a false result into ActionAbortedException,
 * so the calling workflow aborts.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	class CompleteFillingOperation
	{
        private BabelSession session = BabelSession.Instance;

		public void Operate(FillBatch fillBatch)
		{   
			if (!session.CompleteFilling(fillBatch))
			{
				throw new ActionAbortedException();
			}
		}
	}
}
