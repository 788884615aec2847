/*
 * Returns the session's testing container list, keyed by string, with no filtering or changes of
 * its own.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.BO;
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class GetTestingContainerListOperation
    {
        public Dictionary<string,TestingListViewItem> Operate()
        {
            return BabelSession.Instance.GetTestingContainerList();
        }
    }
}
