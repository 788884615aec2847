/*
 * Sets the filling counter of a list of containers through the session. Any exception from the
 * session call is thrown on to the caller.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.DataAccess;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation {
	
    public class SetFillCounterOperation
    {
        private BabelSession session = BabelSession.Instance;
        
        public SetFillCounterOperation()
        {
            
        }
        
        public void Operate(List<IBatchable> containers, int counter)
        {
            try {
                session.SetFillingCounter(containers, counter);
            }
            catch(Exception e)
            {
                throw e;
            }
        }
    }
}
