/*
 * Selects a delivery by number, either fetched online through the session or searched among the
 * complete deliveries of the scanned offline ticket, and makes it the session's SelectedDelivery.
 * Online, a delivery is rejected if it belongs to a shipment the user may not handle or is already
 * processed, and an earlier pick is either cleared or moved to delivered. Depending on user
 * parameters, untracked mass products and service items are then delivered automatically. Offline,
 * only open deliveries are accepted.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SelectDeliveryOperation
    {
        #region PrivateMemebers

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private readonly ILogger log = LogManager.GetLogger();

        #endregion // PrivateMemebers

        #region ConstructionDestruction

        public SelectDeliveryOperation() {
        }

        #endregion // ConstructionDestruction

        #region Methods

        internal void Operate(string number, bool online)
        {
            if (number.Equals(string.Empty))
            {
                throw new EmptyDeliveryNumberException();                
            }
            Delivery delivery;
            BabelDialogResult dialogResult;
            MassProduct deliverable;
            decimal untrackedQty;
            if (online)
            {
                // If this returns null, SelectedDelivery is set to null and the method ends in
                // DeliveryNumberNotFoundException.
                delivery = session.GetDelivery(number, "X", false);
                // A delivery bound to a shipment needs the online shipment delivery transaction.
                // Without it the user sees a message, the selection is cleared and the method
                // returns without an exception.
                if ((delivery != null) && !delivery.ShipmentNumber.Equals(string.Empty)
                    && !session.User.Credentials.IsValidTransaction(Transaction.Transactions.ShipmentDeliveryOnline))
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_PART_OF_SHIPMENT"),
                                    number, delivery.ShipmentNumber));
                    session.SelectedDelivery = null;
                    return;
                }
                session.SelectedDelivery = delivery;

                if (delivery != null)
                {
                    #region GI date check for PDAs
                    // The date check only warns: a delivery date later than one month after the
                    // device's current time shows a message. For a device date D, D plus five
                    // weeks triggers it and D plus three weeks does not. Any exception in this
                    // block is logged at debug level and selection continues.
                    try
                    {
                        if (!delivery.IsNew)
                        {
                            DateTime pdaTime = DateTime.Now;
                            DateTime pickTime = pdaTime.AddMonths(1);
                            if (pickTime.CompareTo(StringUtil.ConvertString2DateTime(delivery.DeliveryDate)) < 0)
                            {
                                BabelContext.Dialog.Show(manager.GetString("MESSAGE_CHECK_PDA_DATE"));
                            }
                        }
                    }
                    catch
                    {
                        log.Debug("SelectDeliveryOperation: PDA GI date check failed because of invalid/missing date");
                    }
                    #endregion  // PDA GI date check
                    if (delivery.IsPicked)
                    {
                        // The question is asked only when something is picked and
                        // ALERT_DELIVERABLE_PICKED is active; otherwise the answer defaults to No,
                        // which calls MovePicked2Delivered. Yes clears the picking, and any other
                        // dialog result aborts.
                        dialogResult = delivery.HasAnythingPicked && session.User.ParameterActive("ALERT_DELIVERABLE_PICKED") ? 
                            BabelContext.Dialog.Show(string.Format(
                                manager.GetString("DIALOG_ONLINE_DELIVERY_ALREADY_PICKED"),
                                        delivery.Number), string.Empty, BabelMessageBoxButtons.YesNo) 
                            : BabelDialogResult.No;

                        switch (dialogResult)
                        {
                            case BabelDialogResult.Yes:
                                delivery.ClearPicking();
                                break;
                            case BabelDialogResult.No:
                                delivery.MovePicked2Delivered();
                                break;
                            default:
                                throw new ActionAbortedException();
                        }
                    }

                    // Checked after the picked handling, so a processed delivery may already have
                    // had its picking cleared or moved before the message appears; the selection
                    // is then cleared.
                    if (delivery.IsUpdated)
                    {
                        BabelContext.Dialog.Show(string.Format(
                            manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), delivery.Number));
                        session.SelectedDelivery = null;
                        return;
                    }

                    /* the untracked items will be automatically delivered */
                    if (session.User.ParameterActive("DELIVERY_AUTO_DELIV_UNTRACKED")
                        && !delivery.IsPicked)
                    {
                        // Each mass product item without batch or split valuation gets an
                        // untracked deliverable for its full ordered quantity. Configurable
                        // products skip the stock check, and the others are checked for the
                        // ordered quantity plus what is already delivered untracked.
                        foreach (DeliveryItem item in delivery.Items)
                        {
                            if (item.Product.IsMassproduct && !item.Product.IsBatchOrSplitValuation)
                            {
                                deliverable = new MassProduct(item.Product, item.Charge);
                                deliverable.Quantity = item.QuantityOrdered;
                                untrackedQty = delivery.DeliveredUntrackedQty(deliverable);
                                try
                                {   /* only for configurable items do we not check the qty */
                                    if (!deliverable.Product.IsConfigurable)
                                    {
                                        session.CheckAvailability(deliverable, deliverable.Quantity + untrackedQty, item.Unit, item.LgOrt);
                                    }
                                    item.AddDeliveredUntracked(deliverable);
                                }
                                catch (InsufficientStockException e)
                                {
                                    // On short stock, the quantity shrinks to what is available
                                    // beyond the amount already delivered untracked and is added
                                    // only if positive. For example, ordered 10, already delivered
                                    // 3 and available 8 give 8 - 3 = 5 added; available 3 gives 0
                                    // and nothing is added.
                                    deliverable.Quantity = e.Available - untrackedQty;
                                    if (deliverable.Quantity > 0)
                                    {
                                        item.AddDeliveredUntracked(deliverable);
                                    }
                                }
                            }
                        }
                    }
                    /* the service items will be automatically delivered */
                    if (session.User.ParameterActive("DELIVERY_AUTO_DELIV_SERVICES"))
                    {
                        // Service items are added through the workflow, and this step never throws
                        // because per-item failures are only logged.
                        AddDeliveredExtraServices(delivery, true);
                    }
                    return;
                }
            }
            else
            {
                // The offline search compares the number with each complete delivery of the
                // scanned offline ticket via IsNumber and stops at the first match.
                IList<Delivery> deliveries = session.ScannedOfflineTicket.CompleteDeliveries;
                foreach (Delivery item in deliveries)
                {
                    if (item.IsNumber(number))
                    {
                        // Unlike the online path, an offline delivery that is not open aborts with
                        // ActionAbortedException instead of returning quietly.
                        if (!item.IsOpen)
                        {
                            BabelContext.Dialog.Show(string.Format(
                                manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), item.Number));
                            throw new ActionAbortedException();
                        }
                        session.SelectedDelivery = item;
                        // Same one-month-ahead date warning as the online path, here not wrapped
                        // in a try block.
                        DateTime pdaTime = DateTime.Now;
                        DateTime pickTime = pdaTime.AddMonths(1);
                        if (pickTime.CompareTo(StringUtil.ConvertString2DateTime(item.DeliveryDate)) < 0)
                        {
                            BabelContext.Dialog.Show(manager.GetString("MESSAGE_CHECK_PDA_DATE"));
                        }
                        /* the service items will be automatically delivered */
                        if (session.User.ParameterActive("DELIVERY_AUTO_DELIV_SERVICES"))
                        {
                            AddDeliveredExtraServices(item, false);
                        }
                        return;
                    }
                }
            }
            // Reached when the online lookup returned null or no offline delivery matched.
            throw new DeliveryNumberNotFoundException();
        }

        /// <summary>
        /// Delivers each service item by running an AddUntracked2Deliverable command through a
        /// workflow controller, with an ExtraService for the item's product set to the item's
        /// NeededQty. A failure on one item is logged and the loop moves on to the next, so the
        /// caller never sees these errors.
        /// </summary>
        private void AddDeliveredExtraServices(Delivery delivery, bool online)
        {
            IUntracked deliverable;
            AddUntracked2DeliverableOperation operation;
            AddUntracked2Deliverable addUntracked2Deliverable;
            IWorkflowController controller;

            foreach (DeliveryItem item in delivery.GetServiceItems(online))
            {
                deliverable = new ExtraService(item.Product);
                deliverable.Quantity = item.NeededQty; 

                try
                {
                    log.Debug(String.Format("SelectDeliveryOperation: Autodeliver Service item {0} added {1} pieces.", item.ItemNumber, deliverable.Quantity));
                    operation = new AddUntracked2DeliverableOperation();
                    addUntracked2Deliverable = new AddUntracked2Deliverable(operation, delivery, deliverable, delivery.GetServiceItemType(), false);
                    controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(addUntracked2Deliverable);
                    controller.Process(false);                    
                }
                catch (Exception e)
                {
                    log.Error(String.Format("SelectDeliveryOperation: Autodeliver Service item {0} failed", item.ItemNumber), e);
                }
            }
        }
        #endregion // Methods
    }
}
