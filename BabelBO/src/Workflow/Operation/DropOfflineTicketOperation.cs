/*
 * Discards the current offline ticket: when asked, it backs up the local database and deletes the
 * stored ticket, then resets the ticket held by the shared session and logs it.
 */
namespace Vallalor.Babel.Workflow.Operation
{
	using Vallalor.Babel.Interface;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Persistence;
    using Vallalor.Babel.Session;
	using Vallalor.Babel.Utility.Logger;
	using Vallalor.Babel.Workflow.Operation.Exceptions;
	using Vallalor.Babel.BabelAppContext;
    

    public class DropOfflineTicketOperation : Common.IOperation
    {

        private static readonly ILogger log = LogManager.GetLogger();

        private BabelSession session = BabelSession.Instance;

          public void Operate(OfflineTicket ot, bool dbAction)
        {
            
            try
            {
                // The database is backed up before the ticket is deleted; the session is reset in
                // either case.
                if(dbAction)
                {
                    // Sicherung erstellen, Offline-Ticket löschen
                    PersistenceConnection.Instance.Backup();
                    // Runs after the backup, so the backup is taken while the ticket is still
                    // stored.
                    PersistenceConnection.Instance.DeleteOfflineTicket();
                }
                // Reached only if the backup and deletion did not throw; an exception from either
                // is rethrown unchanged and leaves the session ticket as it was.
                session.ResetOfflineTicket();
                log.Info("Offline ticket reset");
            }
            catch
            {
                throw;
            }
        }
    }
}
