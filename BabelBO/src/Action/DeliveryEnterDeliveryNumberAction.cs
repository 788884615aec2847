/*
 * Drives the delivery start screen. The user types or scans a delivery number to open an existing
 * delivery, or uses buttons to create, upload, discard offline data or exit. Perform resets
 * delivery state and sets button texts and visibility from the online flag, user parameters and
 * transaction rights. OkClicked picks an offline or online path from the session transaction. Both
 * paths run a SelectDelivery workflow and then read the result from session.SelectedDelivery. The
 * online path also locks that delivery for picking and re-adds saved barcodes before opening the
 * delivery main view.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

using Vallalor.Babel.Util;


namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Wird f√ºr alle Anzeigen von Lieferscheinen verwendet.
    /// </summary>
    public class DeliveryEnterDeliveryNumberAction : AContainerAction
    {
        #region variables
        /// <summary>
        /// Set in Perform and used by every handler, so the handlers and BarcodeScanned expect
        /// Perform to have run first.
        /// </summary>
        View.IDeliveryEnterDeliveryNumberView view = null;
        #endregion

        #region overriden methods
        /**
        * überschreibt call - Berechtigungssperre 057
        * */
        public override void Navigate(string nextView)
        {
            // The scanner is disabled before leaving and re-enabled by Perform when this view
            // returns.
            SetScanner(false); // Disbale scanner
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(View.IBabelView view)
        {
            // Each visit starts without a pending delivery or a leftover new-delivery signature.
            session.DeliveryToProcess = null;
            BabelContext.ESignFactory.DeleteNewDeliverySignature();

            this.view = view as View.IDeliveryEnterDeliveryNumberView;

            BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_ENTER_DELIVERYNUMBER");
            this.view.DeliveryNoLabelText = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.SyncButtonText = manager.GetString("DELIVERY_UPLOAD");
            this.view.DeleteOfflineDataButtonText = manager.GetString("DELETE_OFFLINE_DATA");
            this.view.ExitButtonText = manager.GetString("EXIT_BABEL");

            // Online sessions label all four create buttons. Offline, only the plain new-delivery
            // button gets a text (a blank delivery), and the form title shows offline mode.
            if (session.BabelIsOnline)
            {
                this.view.NewDeliveryButtonText = manager.GetString("CREATE_DELIVERY");
                this.view.NewDeliveryOnCostcenterButtonText = manager.GetString("CREATE_DELIVERY_ON_COSTCENTER");
                this.view.NewDeliveryOnProductionOrderText = manager.GetString("CREATE_DELIVERY_ON_PRODUCTION_ORDER");
                this.view.NewDeliveryStockButtonText = manager.GetString("CREATE_DELIVERY_STOCK");
            }
            else
            { // Offline ticket active
                this.view.NewDeliveryButtonText = manager.GetString("BLANK_DELIVERY");
                BabelContext.Navigator.FormTitle = manager.GetString("OFFLINEDELIVERY");
            }

            // Handlers are attached only while OkButtonClicked has no subscriber, so repeated
            // Perform calls on the same view do not fire each handler several times per click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new View.ButtonClicked(OkClicked);
                this.view.NewDeliveryButtonClicked += new View.ButtonClicked(NewDeliveryClicked);
                this.view.NewDeliveryOnCostcenterButtonClicked += new View.ButtonClicked(NewDeliveryOnCostcenterClicked);
                this.view.NewDeliveryOnProductionOrderButtonClicked += new View.ButtonClicked(NewDeliveryOnProductionOrderClicked);
                this.view.NewDeliveryStockButtonClicked += new View.ButtonClicked(NewDeliveryStockClicked);
                this.view.SyncButtonClicked += new View.ButtonClicked(SyncClicked);
                this.view.ExitButtonClicked += new View.ButtonClicked(ExitClicked);
                this.view.DeleteOfflineDataButtonClicked += new View.ButtonClicked(DeleteOfflineData);
            }
            // Enter goes through EnterClicked, which honours OkButtonEnabled. A click on the OK
            // button calls OkClicked directly.
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(EnterClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            #region setting buttons
            // Set buttons for rights
            this.view.OkButtonEnabled = false;

            // Offline, OK is enabled only when the scanned offline ticket still has open
            // deliveries. Online it is forced on further down whatever this check gives.
            if (session.ScannedOfflineTicket.HasOpenDeliveries)
            {
                this.view.OkButtonEnabled = true;
            }
            // The plain new-delivery button is always shown offline, and online only with the
            // OnlineDeliveryCreate right. The cost center, production order and stock buttons each
            // need three things: online mode, the matching user parameter and the matching right.
            // For example, an online user with DELIVER_STOCK active but without
            // OnlineDeliveryCreateStock does not see the stock button.
            this.view.NewDeliveryVisible = !session.BabelIsOnline || session.User.Credentials.IsValidTransaction(Transaction.Transactions.OnlineDeliveryCreate);
            this.view.DeliverOnCostcenterVisible = session.User.ParameterActive("DELIVER_ON_COSTCENTER") &&
                session.User.Credentials.IsValidTransaction(Transaction.Transactions.OnlineDeliveryCostCenter) && session.BabelIsOnline;
            this.view.DeliverOnProductionOrderVisible = session.User.ParameterActive("DELIVER_ON_PRODUCTION_ORDER") &&
                session.User.Credentials.IsValidTransaction(Transaction.Transactions.OnlineDeliveryProductionOrder) && session.BabelIsOnline;
            this.view.DeliverStockVisible = session.User.ParameterActive("DELIVER_STOCK") &&
                session.User.Credentials.IsValidTransaction(Transaction.Transactions.OnlineDeliveryCreateStock) && session.BabelIsOnline;
            // Upload, exit and the offline-data delete controls appear only offline. The checkbox
            // is unchecked on every visit, so deleting always needs a fresh tick.
            this.view.SyncButtonVisible = !session.BabelIsOnline;
            this.view.ExitButtonVisible = !session.BabelIsOnline;
            this.view.DeleteOfflineDataButtonVisible = !session.BabelIsOnline;
            this.view.DeleteOfflineDataCheckBoxVisible = !session.BabelIsOnline;
            this.view.DeleteOfflineDataCheckBoxChecked = false;

            // Set ok-button online everytime
            if (session.BabelIsOnline)
            {
                this.view.OkButtonEnabled = true;
            }
            #endregion

            // 057 Berechtigungssperre im Offline-Lieferschein > Neues Format ermöglichen
            if (session.SelectedDelivery != null)
            {
                // if we are online but if there is an offline selected delivery, the selected offline delivery might be wrong. 
                // clear selected offline ticket.
                if (session.BabelIsOnline || session.SelectedDelivery.IsNew) 
                {
                    // A selected delivery is cleared when online or when it is new. Only an
                    // existing delivery selected offline remains selected on return to this view.
                    session.SelectedDelivery = null; 
                }
            }
            
            this.view.DeliveryNumber = string.Empty;
            
            // Enable scanner
            SetScanner(true);
            this.view.SetInputFocus();
            this.view.Show();
        }

        /// <summary>
        /// Calls session.UnlockAll when the action initializes. This is the counterpart to the
        /// Lock4Picking step in the online path of OkClicked.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            session.UnlockAll();
        }

        protected void EnterClicked()
        {
            // When OK is disabled (offline with no open deliveries), Enter does nothing.
            if (view.OkButtonEnabled)
            {
                OkClicked();
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Behandelt die L√∂sung des OK-Buttons.
        /// </summary>
        protected void OkClicked()
        {
            // The number is copied and the field cleared before processing, so the field is empty
            // on retry and on the next visit. A transaction outside the six listed cases only
            // clears the field.
            String deliveryNumber = view.DeliveryNumber;
            view.DeliveryNumber = string.Empty;

            switch (session.Transaction.Transaction)
            {
                case Transaction.Transactions.OfflineDelivery:
                case Transaction.Transactions.OfflineDeliveryReturn:
                case Transaction.Transactions.OfflineDeliveryClaim:

                    // Offline path: SelectDelivery runs with false and Process(false). An empty or
                    // unknown number opens the delivery selection view. An abort clears the field
                    // and re-arms the scanner. Other errors are only logged, and the view stays as
                    // it is.
                    try
                    {
                        SelectDeliveryOperation selectDeliveryOperation = new SelectDeliveryOperation();
                        SelectDelivery command = new SelectDelivery(selectDeliveryOperation, deliveryNumber, false);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);
                        log.Debug("deliveryEnterDeliveryNumberView - delivery " + deliveryNumber);

                        // The header text is looked up by the upper-cased two-letter UI language,
                        // e.g. a German culture gives "DE". It is shown together with the delivery
                        // number only when non-empty.
                        String headerText = session.SelectedDelivery.GetHeaderText(BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpper());
                        if (!headerText.Equals(string.Empty))
                        {
                            BabelContext.Dialog.Show(headerText, session.SelectedDelivery.Number);
                        }

                        Navigate("deliveryMainView");
                    }
                    catch (EmptyDeliveryNumberException)
                    {
                        Navigate("deliverySelectDeliveryView");
                    }
                    catch (DeliveryNumberNotFoundException)
                    {
                        Navigate("deliverySelectDeliveryView");
                    }
                    catch (ActionAbortedException)
                    {
                        ResetScanner();
                    }
                    catch (Exception ex)
                    {
                        log.Error("DeliveryEnterDeliveryNumberAction - OkClicked", ex);
                    }
                    break;
                case Transaction.Transactions.OnlineDelivery:
                case Transaction.Transactions.OnlineDeliveryReturn:
                case Transaction.Transactions.OnlineDeliveryClaim:
                    // Online path: SelectDelivery runs with true and Process(true). There is no
                    // fallback to the selection view; an unknown number or an abort only resets
                    // the input and the scanner.
                    try
                    {
                        // call operation
                        SelectDeliveryOperation selectDeliveryOperation = new SelectDeliveryOperation();
                        SelectDelivery command = new SelectDelivery(selectDeliveryOperation, deliveryNumber, true);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(true);

                        // If no delivery ends up selected, nothing follows and the view stays
                        // open. The steps run in a fixed order: lock for picking, header dialog,
                        // saved-barcode step, then navigation. An exception in any step is caught
                        // below, so the main view opens only after all of them have passed.
                        if (session.SelectedDelivery != null) {
                            // lock delivery for picking
                            Lock4PickingOperation lock4Picking = new Lock4PickingOperation();
                            Lock4Picking command2 = new Lock4Picking(lock4Picking, session.SelectedDelivery);
                            controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command2);
                            controller.Process(false);
                            String headerText = session.SelectedDelivery.GetHeaderText(BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpper());
                            if (!headerText.Equals(string.Empty))
                            {
                                BabelContext.Dialog.Show(headerText, session.SelectedDelivery.Number);
                            }

                            // 057 Berechtigungssperre im Offline-Lieferschein > Neues Format ermöglichen
                            if (session.SelectedDelivery.BarcodesSavedForOrder.Count > 0)
                            {
                                // Runs only when the delivery holds barcodes saved for its order.
                                // A delivery without them goes straight to the main view.
                                AddBarcodesSavedForOrderOperation addBarcodesSavedForOrder = new AddBarcodesSavedForOrderOperation();
                                AddBarcodesSavedForOrder addBarcodesSavedForOrder2 = new AddBarcodesSavedForOrder(addBarcodesSavedForOrder, session.SelectedDelivery);
                                controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(addBarcodesSavedForOrder2);
                                controller.Process(false);
                            }

                            Navigate("deliveryMainView");
                        }
                    }
                    catch (DeliveryNumberNotFoundException)
                    {
                        ResetScanner();
                    }
                    catch (ActionAbortedException)
                    {
                        ResetScanner();
                    }
                    catch (Exception ex)
                    {
                            log.Error("DeliveryEnterDeliveryNumberAction - OkClicked", ex);
                    }
                    break;
            }
            
        }

        /// <summary>
        /// Behandelt die L√∂sung des NewDelivery-Buttons.
        /// </summary>
        protected void NewDeliveryClicked()
        {
            Navigate("deliveryCreateDeliveryView");
        }

        /// <summary>
        /// Behandelt die L√∂sung des NeueAbholungAmKostenEnde-Buttons.
        /// </summary>
        protected void NewDeliveryOnCostcenterClicked()
        {
            Navigate("deliveryCreateDeliveryOnCostcenterView");
        }

        /// <summary>
        /// Behandelt die L√∂sung des NeueAbholunAmProdAuftrag-Buttons.
        /// </summary>
        protected void NewDeliveryOnProductionOrderClicked()
        {
            Navigate("deliveryCreateDeliveryOnProductionOrderView");
        }

        /// <summary>
        /// Behandelt die L√∂sung des NeueLierung Lagerware-Buttons.
        /// </summary>
        protected void NewDeliveryStockClicked()
        {
            Navigate("deliveryCreateDeliveryStockView");
        }

        protected void SyncClicked()
        {
            // The checks run in order. First, a missing wireless connection blocks the upload, but
            // only when the configuration requires one. Next, deliveries still needing to be
            // closed block it with an error listing their numbers. Finally, any other open
            // deliveries only raise a Yes/No warning. Every blocked or declined case re-arms the
            // scanner and stays on this view.
            List<Delivery> deliveryList = session.ScannedOfflineTicket.GetOpenDeliveries2Close();

            // first check whether no wlan connection
            if (!BabelContext.WirelessConnection.HasConnection() && BabelContext.BabelConfig.WirelessNeeded)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_NO_WLAN_CONNECTION"));
                SetScanner(true);
                return;
            }

            if (deliveryList.Count > 0) // check delivery numbers with a status *OPEN && *E00 (delivery, claim, return)
            {
                // show errorDialog 
                BabelContext.Dialog.Show(manager.GetString("ERROR_UNPROCESSED_DELIVERY") + FormatOpenDeliveryNumbers(deliveryList));
                SetScanner(true);
                return;
            }
            
            // if no inconsistend => open delivery numbers with a status !*DEL 
            deliveryList = session.ScannedOfflineTicket.GetOpenDeliveries(); 
            // With no open deliveries the dialog is skipped and the result counts as Yes. A ticket
            // with shipment data goes to the performance data view; otherwise it goes to the
            // offline sync view.
            BabelDialogResult result = deliveryList.Count > 0 ? BabelContext.Dialog.Show(manager.GetString("WARNING_UNPROCESSED_DELIVERY") + FormatOpenDeliveryNumbers(deliveryList), manager.GetString("MODHEAD_WARNING"), BabelMessageBoxButtons.YesNo) : BabelDialogResult.Yes;
            switch(result) {
                case BabelDialogResult.Yes:
                    // shipped default digits are already entered. 
                    if (session.ScannedOfflineTicket.HasShipment)
                    {
                        Navigate("deliveryEndPerformanceDataView");
                    }
                    else
                    {
                        Navigate("deliverySyncOfflineDeliveryView");
                    }
                    break;
                default:
                    SetScanner(true);
                    break;
            }
        }

        protected void DeleteOfflineData()
        {
            // Nothing happens unless an offline ticket exists, the checkbox is ticked and the user
            // confirms.
            if (session.ScannedOfflineTicket != null && view.DeleteOfflineDataCheckBoxChecked)
            {
                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("QUESTION_DELETE_OFFLINE_DATA"), manager.GetString("MODHEAD_WARNING"), BabelMessageBoxButtons.YesNo);
                switch (result) {
                    case BabelDialogResult.Yes:
                        try
                        {
                            BabelContext.Navigator.RefreshView();
                            DropOfflineTicketOperation dropOfflineTicketOperation = new DropOfflineTicketOperation();
                            DropOfflineTicket dropOfflineTicketCommand = new DropOfflineTicket(dropOfflineTicketOperation, session.ScannedOfflineTicket, true);
                            IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(dropOfflineTicketCommand);
                            controller.Process();
                            // After the ticket is dropped, the session is flagged online again and
                            // the user returns to the login view. A failure is only logged, and
                            // the current view stays.
                            session.BabelIsOnline = true;
                            Navigate("glLoginView");
                        } 
                        catch (Exception ex)
                        {
                            log.Error("DeliveryEnterDeliveryNumberAction - DeleteOfflineData", ex);
                        }
                        break;
                    default:
                        break;
                }
            }
        }


        protected void ExitClicked()
        {
            // Exit is handled by the static ExitClicked of GlSelectApplicationAction.
            GlSelectApplicationAction.ExitClicked(); // exit baBEL
        }
        #endregion

        #region overriden events
        /// <summary>
        /// Verarbeitet den Strichcode bei Eingabe durch den Scanner.
        /// ///
        /// </summary>
        /// <param name="barcode">Der eingegebene Strichcode.
        protected override void BarcodeScanned(string barcode)
        {
            // A scan acts like typing the number and pressing OK. Unlike Enter, it does not check
            // OkButtonEnabled first.
            view.DeliveryNumber = barcode;
            OkClicked();
        }
        #endregion

        #region private procedures
        /// <summary>
        /// Builds the list appended to the dialog texts. Numbers 4711 and 4712 give " 4711, 4712";
        /// the leading space separates the list from the message. An empty list gives an empty
        /// string.
        /// </summary>
        private String FormatOpenDeliveryNumbers(List<Delivery> deliveries)
        {
            String stmt = string.Empty;
            foreach (Delivery delivery in deliveries)
            {
                if (stmt == string.Empty)
                {
                    stmt = " " + delivery.Number;
                }
                else
                {
                    stmt += ", " + delivery.Number;
                }
            }

            return stmt;
        }

        /// <summary>
        /// Clears the number, puts focus back in the field and re-arms the scanner for the next
        /// attempt.
        /// </summary>
        private void ResetScanner()
        {
            view.DeliveryNumber = string.Empty;
            view.SetInputFocus();
            SetScanner(true); // reset scanner
        }
        #endregion
    }
}
