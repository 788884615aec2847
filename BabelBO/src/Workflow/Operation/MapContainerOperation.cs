/*
 * Maps a temporary container onto an existing one through the session. An empty result aborts with
 * ActionAbortedException. For any other result, "01" first empties a batchable container; then the
 * existing container's lock fields and offline flag are cleared and the session's scanned
 * temporary container is dropped.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing.Layout;

namespace Vallalor.Babel.Workflow.Operation
{
    public class MapContainerOperation
    {
        private readonly BabelSession session = BabelSession.Instance;

        public void Operate(IContainer temporaryContainer, IContainer existingContainer)
        {
           

            string emptyType = session.MapContainer(temporaryContainer, existingContainer);

            if (emptyType.Equals(string.Empty))
            {
                throw new ActionAbortedException();
            }
            else
            {
                if (emptyType.Equals("01"))
                {
                    if (existingContainer is IBatchable)
                        (existingContainer as IBatchable).SetEmpty();
                }
                // The chained assignment sets all four lock fields to the empty string.
                existingContainer.LockNumber = existingContainer.LockType = existingContainer.LockUser = existingContainer.LockUserType = string.Empty;
                existingContainer.CheckResult.OfflineFlag = string.Empty;
                session.ScannedTemporaryContainer = null;
            }
        }
    }
}
