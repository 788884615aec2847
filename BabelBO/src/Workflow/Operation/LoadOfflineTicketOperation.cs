/*
 * Prepares the scanned offline ticket for offline work. It checks the ticket, picks and loads its
 * shipment when needed, and loads each delivery. It then closes the session, marks it offline,
 * saves the ticket and switches the transaction to offline delivery. Failures end in
 * LoadPickableException, or for other exceptions a dialog shows the message before the exception
 * is rethrown.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using System.Data;

namespace Vallalor.Babel.Workflow.Operation
{
    public class LoadOfflineTicketOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate()
        {
            OfflineTicket offlineTicket = session.ScannedOfflineTicket;

            // A ticket without complete deliveries or without a user is refused with the same
            // message, but each case throws a different exception.
            if (offlineTicket.CompleteDeliveries.Count == 0)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_NO_DELIVERABLE_SELECTED"), string.Empty);
                throw new LoadPickableException();
            }

            if (offlineTicket.User == null)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_NO_DELIVERABLE_SELECTED"), string.Empty);
                throw new ActionAbortedException();
            }

            offlineTicket.Plant = session.Plant;

            try
            {
                if (offlineTicket.Shipment != null)
                {
                    // The shipment is picked only when it is neither picked nor loaded; it is then
                    // marked picked and loaded in every case.
                    if (!offlineTicket.Shipment.IsPicked && !offlineTicket.Shipment.IsLoaded)
                    {
                        if (!session.PickShipment(offlineTicket.Shipment))
                        {
                            throw new LoadPickableException();
                        }
                        offlineTicket.Shipment.IsPicked = true;
                    }

                    if (!session.LoadShiment(offlineTicket.Shipment))
                    {
                        throw new LoadPickableException();
                    }
                }
                foreach (Delivery delivery in offlineTicket.Deliveries)
                {
                    if (!session.LoadDelivery(delivery))
                    {
                        // For IsStock or IsStockCC deliveries a failed load is retried once after
                        // SetLoaded; any other delivery fails at once.
                        if (delivery.IsStock || delivery.IsStockCC)
                        {
                            delivery.SetLoaded();
                            if (!session.LoadDelivery(delivery))
                            {
                                throw new LoadPickableException();
                            }
                        }
                        else
                        {
                            throw new LoadPickableException();
                        }
                    }
                }

                // Reached only after the shipment and every delivery have loaded.
                session.Close();

                session.BabelIsOnline = false;
                PersistenceConnection.Instance.SaveOfflineTicket();
                session.Transaction.Transaction = Transactions.OfflineDelivery;
            }
            catch (LoadPickableException)
            {
                // LoadPickableException passes through without a dialog, while other exceptions
                // show their message first.
                throw;
            }
            catch (Exception ex)
            {
                BabelContext.Dialog.Show(ex.Message);
                throw ex;
            }
        }
    }
}
