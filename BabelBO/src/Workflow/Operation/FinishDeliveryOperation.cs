/*
 * Closes a delivery by stamping the date and clearing its open flag, then either runs the online
 * sequence or saves locally. Online, a result that starts as Yes can be turned to Cancel by
 * picking and loading stock deliveries, by the pricing step for new cash sales, or by a failed
 * upload. Container services found for customer containers may be added first and are reversed
 * when the result is not Yes. A Yes result returns, or throws PrintDeliveryAfterCreationException
 * for new deliveries to be printed; any other result reopens the delivery and throws
 * ActionAbortedException unless a re-read copy shows status updated.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System.Collections.Generic;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FinishDeliveryOperation
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        /// <summary>
        /// These are fields rather than locals so that the history step and the reversal in the
        /// non-Yes branch can reach what was collected earlier in Operate. If the user parameter is
        /// off, they keep whatever an earlier call on the same instance left in them.
        /// </summary>
        private List<IUntracked> containerServices = new List<IUntracked>();
        private List<IContainer> customerContainers = new List<IContainer>();
        
        public void Operate(Delivery delivery, string date, bool online)
        {   
            // The delivery is marked closed before anything else runs; only the failure path near
            // the end sets IsOpen back to true.
            delivery.DeliveryDate = date;
            delivery.IsOpen = false;

            if (online)
            {
                // Only a final value of Yes leads to the upload and normal completion; each later
                // step can replace it.
                var dialogresult = BabelDialogResult.Yes;
                if (delivery.IsStock || delivery.IsStockCC)
                {
                    // Picking and loading apply only to stock deliveries that already exist; new
                    // ones go straight to the later steps.
                    if (!delivery.IsNew)
                    {
                        
                        // If picking fails, the finish is cancelled and no loading is attempted.
                        if (!session.PickOnlineDelivery4P2P(delivery))
                        {
                            dialogresult = BabelDialogResult.Cancel;
                        }
                        else
                        {

                            //changed to 01 WIP
                            delivery.Status = ADeliverable.StatusPicked;

                            foreach (DeliveryItem item in delivery.Items)
                            {
                                // Picked containers are rebuilt from the delivered ones and
                                // untracked quantities are set to the delivered amounts, so the
                                // load step works with what was actually delivered.
                                item.PickedContainer.Clear();
                                foreach(IContainer cntr in item.DeliveredContainer)
                                {
                                    item.PickedContainer.Add(cntr);
                                }
                                foreach(IUntracked utr in item.Untracked)
                                {
                                    utr.Quantity = utr.QuantityDelivered;
                                }
                            }
                            // When loading reports failure, the delivery is read back from the
                            // session. It is cancelled only if that copy is missing or not marked
                            // loaded, so a delivery that is already loaded still goes on.
                            if (!session.LoadDelivery(delivery))
                            {

                                Delivery savedelivery = session.GetDelivery(delivery.Number, string.Empty, false);
                                if (savedelivery == null || !savedelivery.IsLoaded)
                                {
                                    dialogresult = BabelDialogResult.Cancel;
                                }
                            }
                        }

                        
                    }
                }
                
                // Container services are offered only when this user parameter is active and the
                // delivery is cash sales, cash sales EC, SDO or SDO with transport.
                if (session.User.ParameterActive("ALLOW_CSERVICE_IN_DELIVERY"))
                {   
                    if (delivery.IsCashSales || delivery.IsSdo || delivery.IsCashSalesEc || delivery.IsSdoWithTransport)
                    {
                        customerContainers = delivery.GetCustomerContainers();
                        if (customerContainers.Count > 0)
                        {
                            var existingCserviceContainers = new List<CServiceItemContainer>();
                            // The empty list passed here is the same object that is later stored
                            // on the delivery if the user accepts.
                            containerServices = session.GetContainerServiceQty(customerContainers, false, existingCserviceContainers, false);

                            if (containerServices.Count > 0)
                            {
                                var result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_ADD_CONTAINER_SERVICES2DELIVERY"), string.Empty, BabelMessageBoxButtons.YesNo);

                                if (result == BabelDialogResult.Yes)
                                {
                                    foreach (var container in containerServices)
                                    {
                                        // Each service goes through session.ScannedUntracked into
                                        // the AddUntracked2Deliverable workflow. MassProduct
                                        // entries are added as expendables and all others as
                                        // services.
                                        session.ScannedUntracked = container;

                                        // Aborted additions are ignored and any other error is
                                        // only logged, so one failing service does not stop the
                                        // loop.
                                        try
                                        {
                                            //Add with initial data
                                            var op = new Workflow.Operation.AddUntracked2DeliverableOperation();
                                            var storeCommand = new Workflow.Command.AddUntracked2Deliverable(
                                                                                                             op, delivery, session.ScannedUntracked
                                                                                                             , container is MassProduct ? DeliveryItemType.Expendables : DeliveryItemType.Service
                                                                                                             , true);

                                            var serviceWF = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(storeCommand);
                                            serviceWF.Process(false);
                                        }
                                        catch (Workflow.Operation.Exceptions.ActionAbortedException) { }
                                        catch (System.Exception ex)
                                        {
                                            log.Error("ADeliverHandlerAction - InitData", ex);
                                        }
                                    }

                                    delivery.CServiceItemContainer = existingCserviceContainers;
                                }
                                else
                                {
                                    // Declining empties the list, so no history is written and
                                    // nothing is reversed later.
                                    containerServices = new List<IUntracked>();
                                }

                            }
                        }
                    }
                }

                    
                // New cash sales need pricing, and if pricing cannot be fetched the finish is
                // cancelled. In the dialog, CashSales counts as Yes, Rushorder switches the type
                // to LfArtSdo and counts as Yes, and any other answer stays as returned.
                if (delivery.IsNew && delivery.IsCashSales)
                {
                    if (session.GetPricing(delivery))
                    {
                        dialogresult = BabelAppContext.BabelContext.PricingDialog.Show(delivery);
                        switch(dialogresult)
                        {
                            case BabelDialogResult.Cancel:
                                break;

                            case BabelDialogResult.CashSales:
                                dialogresult = BabelDialogResult.Yes;
                                break;

                            case BabelDialogResult.Rushorder:
                                delivery.DeliveryType = Delivery.LfArtSdo;
                                dialogresult = BabelDialogResult.Yes;
                                break;

                            default:
                                break;
                        }

                    }
                    else
                    {
                        dialogresult = BabelDialogResult.Cancel;
                    }

                    // This runs whether or not pricing succeeded.
                    delivery.ResetNewNumber();
                }


                if (dialogresult.Equals(BabelDialogResult.Yes))
                {
                    // A successful upload stays Yes, so the Yes case below closes the delivery
                    // (and prints a new one after creation); a failed one is Cancel.
                    dialogresult = session.UploadDelivery(delivery) ? BabelDialogResult.Yes : BabelDialogResult.Cancel;
                    // This is called after the upload whatever its outcome.
                    delivery.ResetNewNumber();
                }

                if (containerServices.Count > 0)
                {
                    // The condition reads as Yes, or not new, or new with a non-empty creation
                    // number. For example, a new delivery whose upload failed and which has no
                    // creation number gets no history entry.
                    if (dialogresult.Equals(BabelDialogResult.Yes) || !delivery.IsNew || delivery.IsNew && !delivery.CreationNumber.Equals(string.Empty))
                    {
                        session.SetContainerServiceHist(customerContainers, delivery.CreationNumber, "J", false);
                    }
                }


                switch (dialogresult)
                {
                    case BabelDialogResult.Yes:
                        delivery.IsOpen = false;

                        // For a new delivery, when the user holds the print-after-creation
                        // transaction and IsBabelPc is false, success is reported to the caller
                        // through PrintDeliveryAfterCreationException instead of a normal return.
                        if (delivery.IsNew && session.User.Credentials.IsValidTransaction(Transaction.Transactions.PrintDeliveryAfterCreation) && !BabelAppContext.BabelContext.BabelConfig.IsBabelPc) 
                        {
                            throw new Workflow.Operation.Exceptions.PrintDeliveryAfterCreationException();
                        }


                        break;

                    default:
                       
                        // Services added earlier are added again with the negated delivered
                        // quantity, so 2 delivered becomes -2, always as the Service item type.
                        foreach (var container in containerServices)
                        {
                            session.ScannedUntracked = container;
                            session.ScannedUntracked.Quantity = -session.ScannedUntracked.QuantityDelivered;

                            try
                            {
                                //Add with initial data
                                var op = new Workflow.Operation.AddUntracked2DeliverableOperation();
                                var storeCommand = new Command.AddUntracked2Deliverable(op, delivery, session.ScannedUntracked, DeliveryItemType.Service, true);

                                var serviceWF = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(storeCommand);
                                serviceWF.Process(false);
                            }
                            catch (Workflow.Operation.Exceptions.ActionAbortedException) { }
                            catch (System.Exception ex)
                            {
                                log.Error("ADeliverHandlerAction - InitData", ex);
                            }
                        }
                        // The container-service list stored on the delivery is replaced by an
                        // empty one.
                        delivery.CServiceItemContainer = new List<CServiceItemContainer>();

                        
                        Delivery dSave = null;
                        // A number of "." or an empty number skips the lookup, which leaves dSave
                        // null and forces the abort.
                        if (!delivery.Number.Equals(".") && !delivery.Number.Equals(string.Empty))
                        {
                            dSave = session.GetDelivery(delivery.Number, string.Empty, false);
                        }

                        // Unless the stored delivery already has status updated, the delivery is
                        // reopened and ActionAbortedException goes to the caller.
                        if (dSave == null || !dSave.Status.Equals(ADeliverable.StatusUpdated))
                        {
                            delivery.IsOpen = true;
                            throw new Workflow.Operation.Exceptions.ActionAbortedException();
                        }
                        break;
                }

            }
            else
            {
                // Offline, each claim gets the same date and closed flag and is persisted, and
                // then the session's selected delivery is persisted.
                foreach (Delivery claim in delivery.Claims)
                {
                    claim.DeliveryDate = date;
                    claim.IsOpen = false;
                    PersistenceConnection.Instance.UpdateDelivery(claim);
                }
                PersistenceConnection.Instance.UpdateDelivery(session.SelectedDelivery);
            }

        }



    }
}
