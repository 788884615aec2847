/*
 * Checks that the scanned offline ticket has complete deliveries or a shipment, then loads the
 * unloading deliverable into the session. A ticket with neither shows an error and throws
 * LoadPickableException; a null unloading result throws ActionAbortedException.
 */
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Util;
namespace Vallalor.Babel.Workflow.Operation
{
    public class UnloadingOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate()
        {
            OfflineTicket ticket = session.ScannedOfflineTicket;
            if (ticket.CompleteDeliveries.Count == 0 && ticket.Shipment == null) 
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_NO_DELIVERABLE_SELECTED"), string.Empty);
                throw new LoadPickableException();
            }

            // The result is stored before the null check, so after an abort the session's scanned
            // deliverable is null.
            session.ScannedDeliverable = session.GetUnloading();
            if (session.ScannedDeliverable == null)
            {
                throw new ActionAbortedException();
            }
        }
    }
}
