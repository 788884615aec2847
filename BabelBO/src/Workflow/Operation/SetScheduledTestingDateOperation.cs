/*
 * Sets a scheduled testing date on a list of containers through the session. A false result from
 * SetTestingDate becomes ActionAbortedException, so callers see a failure as an aborted action.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.DataAccess;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation {
    internal class SetScheduledTestingDateOperation : Common.IOperation
    {
        private BabelSession session = BabelSession.Instance;

        public SetScheduledTestingDateOperation()
        {
            
        }

        internal void Operate(List<IContainer> containers, string testingDate)
        {
            if (!session.SetTestingDate(containers, testingDate))
            {
                throw new Exceptions.ActionAbortedException();
            }
        }
    }
}
