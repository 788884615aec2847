/*
 * Drives the screen where document numbers are typed or scanned into the offline ticket held in
 * session.ScannedOfflineTicket. Perform sets the labels and wires the view's buttons and the
 * navigator's Enter and Escape keys. InitData redraws the shipment and deliveries from that
 * ticket. Each number goes through the ScanForOfflineTicket workflow and the view is redrawn after
 * it. Completing either runs the Unloading workflow or loads the offline ticket and picks the next
 * view. Cancelling drops the ticket after a Yes/No confirmation.
 */
namespace Vallalor.Babel.Action {
	using System;
	
	using Vallalor.Babel.BabelAppContext;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Exceptions;
	using Vallalor.Babel.Navigation;
	using Session = Vallalor.Babel.Session;
	using StringUtil = Vallalor.Babel.Util.StringUtil;
	using Vallalor.Babel.Transaction;
	using Vallalor.Babel.Util;
	using Vallalor.Babel.View;
	using Vallalor.Babel.Workflow.Command;
	using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using Vallalor.Babel.View.Load;
    using Vallalor.Babel.Workflow;

	public class LoadEnterSapDocNumberAction : AContainerAction {
		private ILoadEnterSapDocNumberView view;
		
		private string tour = string.Empty;
        public override void Navigate(string nextView)
        {
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}
        public override void Perform(IBabelView view)
        {
			this.view = view as ILoadEnterSapDocNumberView;
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE") + "/" + manager.GetString("MODHEAD_ENTER_TOUR");
			this.view.LoadedLabelText = manager.GetString("DELIVERY_INFO");
			this.view.DeliveryTourNumberLabelText = manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE") + "/" + manager.GetString("TOURNUMBER");
			this.view.TourNodeText = manager.GetString("TOUR");
			this.view.DeliveryNodeText = manager.GetString("DELIVERY");
			this.view.AddButtonText = manager.GetString("ADD");
			this.view.OkButtonText = manager.GetString("COMPLETE");
			this.view.Number = string.Empty; ;
			
			// Subscribes both button handlers only while OkButtonClicked has no handler, so
			// calling Perform again on the same view does not attach them twice; the Ok check also
			// guards the Add subscription.
			if ( this.view.OkButtonClicked == null ) {
                this.view.OkButtonClicked += OkClicked;
                this.view.AddButtonClicked += AddClicked;
			}

            InitData();
            // The Enter key adds the typed number rather than completing, so a keyboard user must
            // press the Complete button to leave.
            BabelAppContext.BabelContext.Navigator.EnterHandler = AddClicked;
            BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			this.view.Show();
			this.view.SetInputFocus();
		}
		
		protected override void TasksOnInitialization() {
			// Calls UnlockAll on the session when the action initialises.
			session.UnlockAll();
		}
		
		/// <summary>
		/// Rebuilds the whole view from the session ticket on every call, so the list always
		/// matches the ticket; it dereferences the ticket without a null check, so a ticket must
		/// already be in the session.
		/// </summary>
		public void InitData() {
			view.Clear();
		    OfflineTicket offlineTicket = session.ScannedOfflineTicket;
            view.SetShipment(offlineTicket.Shipment);
		    foreach (Delivery delivery in offlineTicket.Deliveries)
		    {
                view.AddDelivery(delivery);
            }
            
            view.Number = string.Empty;
            SetScanner(true);
            view.SetInputFocus();
            view.BlockUserInput();
		}

		/// <summary>
		/// A scan is treated exactly like typing the number and pressing Add.
		/// </summary>
		protected override void BarcodeScanned(string barcode) {
			view.Number = barcode;
			AddClicked();
		}
		
		protected void AddClicked() {
			string sd = view.Number;
			// An empty entry is ignored and the view is not redrawn.
			if (sd.Equals(string.Empty)) {
				return;
			}
            try
            {
                ScanForOfflineTicketOperation offlineTicketOperation = new ScanForOfflineTicketOperation();
                // The last argument is true only when the session's current transaction is
                // Unloading.
                ScanForOfflineTicket command = new ScanForOfflineTicket(offlineTicketOperation, sd, session.Transaction.Transaction.Equals(Transactions.Unloading));
                IWorkflowController wfController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                wfController.Process(false);
            }
            catch (System.Exception ex)
            {
                // A failed scan is only logged at debug level; the redraw below still runs, so the
                // list shows whatever the ticket holds afterwards.
                log.Debug("LoadEnterSapDocNumberAction: ScanForOfflineTicketOperation failed" + ex.Message);
            }
			InitData();
		}

		protected void OkClicked() {
            // In the Unloading transaction, completion runs the unloading workflow instead of
            // loading the ticket.
            if (session.Transaction.Transaction.Equals(Transactions.Unloading))
            {
                try
                {
                    UnloadingOperation unloadOperation = new UnloadingOperation();
                    Unloading command = new Unloading(unloadOperation);
                    IWorkflowController wfController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    wfController.Process();
                    // Reached only if the workflow did not throw; any exception keeps the user on
                    // this view.
                    Navigate("unloadScanContainersView");
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    LoadOfflineTicketOperation loadOperation = new LoadOfflineTicketOperation();
                    LoadOfflineTicket command = new LoadOfflineTicket(loadOperation);
                    IWorkflowController wfController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    wfController.Process();
                    // The session is marked offline only after the load workflow succeeds.
                    session.BabelIsOnline = false;
                    // Whether the ticket has a shipment decides whether performance data or a
                    // delivery number is asked for next.
                    if (session.ScannedOfflineTicket.HasShipment)
                    {
                        Navigate("deliveryStartPerformanceDataView");
                    }
                    else
                    {
                        Navigate("deliveryEnterDeliveryNumberView"); 
                    }                    
                }
                catch (ActionAbortedException)
                {
                    // An aborted load sends the user back to the login view; other exceptions keep
                    // the user here.
                    Navigate("glLoginView");
                }
                catch
                {

                }
            }
		}

        public override void CancelClicked()
        {
            BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
            // Only a Yes answer does anything; any other result leaves the screen as it is.
            switch (result)
            {
                case BabelDialogResult.Yes:
                    try
                    {
                        DropOfflineTicketOperation resetOperation = new DropOfflineTicketOperation();
                        // Drops the ticket currently held in the session, passing false as the
                        // third argument.
                        DropOfflineTicket command = new DropOfflineTicket(resetOperation, session.ScannedOfflineTicket, false);
                        IWorkflowController wfController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        wfController.Process(false);
                    }
                    catch (System.Exception ex)
                    {
                        log.Debug("LoadEnterSapDocNumberAction: ResetOfflineTicketOperation failed" + ex.Message);
                    }
                    // The base cancel runs even when the drop failed, because that catch only
                    // logs.
                    base.CancelClicked();
                    break;
                default:
                    break;
            }
        }
	}
}
