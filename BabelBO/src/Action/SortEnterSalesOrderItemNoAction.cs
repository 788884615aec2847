/*
 * Walks the configurable items of an out-of-blocked-stock movement one at a time, so the user can
 * confirm or replace each item's sales order and order item number. Perform refills the
 * items2Process queue from session.ScannedDeliverable. InitData takes the head of that queue into
 * actualItem, fills the fields and removes the item from the queue. OkClicked writes the entered
 * numbers into actualItem and calls InitData again. When the queue is empty, InitData asks whether
 * to finish, and on Yes runs the CompleteSorting workflow before moving to the sort view.
 */
namespace Vallalor.Babel.Action {
	using Vallalor.Babel.BabelAppContext;
	using System.Collections.Generic;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Interface;
	using Vallalor.Babel.Navigation;
	using Session = Vallalor.Babel.Session;
	using StringUtil = Vallalor.Babel.Util.StringUtil;
	using Vallalor.Babel.View;
	using Vallalor.Babel.Workflow.Command;
	using Vallalor.Babel.Workflow.Operation;
	using Vallalor.Babel.Workflow.Operation.Exceptions;

	using System;
    using System.Diagnostics;
    using Vallalor.Babel.Workflow;

	public class SortEnterSalesOrderItemNoAction : AbstractAction {
		private ISortEnterSalesOrderItemNoView view;
		private GMItem actualItem;
		private List<GMItem> items2Process = new List<GMItem>(); 
		public override void Navigate(string nextView) {
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}
		public override void Perform(IBabelView view) {
			this.view = view as ISortEnterSalesOrderItemNoView;
			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ENTER_NEW_SALES_ORDER_ITEM_NUMBER");
			BabelAppContext.BabelContext.Navigator.EnterHandler = EnterClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;

		    // Attaches the handler only once per view instance, so repeated Perform calls do not
		    // stack handlers.
		    if (this.view.OkButtonClicked == null)
		    {
		        // The view's Ok event calls the two-argument OkClicked with both numbers, while
		        // the Enter key goes through EnterClicked, which reads the same two fields from
		        // the view.
		        this.view.OkButtonClicked += OkClicked;
		    }

			this.view.OkButtonText = manager.GetString("OK");
			
			this.view.OrderNumberLabelText = manager.GetString("OBJECT_SD_ORDER");
			this.view.OrderItemLabelText = manager.GetString("OBJECT_SD_ORDER_ITEM");
			this.view.OrderNumberText = string.Empty;
			this.view.OrderItemNumberText = string.Empty;
			this.view.InfoLabelText = string.Empty;

			SetScanner(true);
			this.view.Show();
			this.view.SetInputFocus();

			// The queue is emptied and refilled only when the deliverable is an
			// OutOfBlockedStockMovement; for any other deliverable it stays empty, and InitData
			// goes straight to the finish dialog.
			items2Process.Clear();
			OutOfBlockedStockMovement gm = session.ScannedDeliverable as OutOfBlockedStockMovement;
			if (gm != null)
			{
				items2Process = gm.GetConfigurableItems();
			}
		}

		protected override void TasksOnInitialization() {
			InitData();
		}
		private void InitData() {
			if (items2Process.Count > 0)
			{
				actualItem = items2Process[0];
				string container = StringUtil.CreateBarcodeList(actualItem.PickedContainer, true);
				string actualOrderNumber = string.Empty;
				string actualOrderItemNumber = string.Empty;
				// Only the first picked container supplies the current order and item numbers;
				// with no containers both stay empty.
				foreach (IContainer c in actualItem.PickedContainer)
				{
					actualOrderNumber = c.AufNr;
					actualOrderItemNumber = c.PosNr;
					break;
				}

                view.InfoLabelText = string.Format(manager.GetString("DIALOG_ENTER_NEW_SALES_ORDER_NUMBER"), actualOrderNumber + "/" + actualOrderItemNumber, container) ;

				// The fields are prefilled only when the item's numbers differ from the
				// container's. For example, with a container at 4711/10 and an item at 4711/20
				// they show 4711 and 20; if both are 4711/10 they stay blank.
				view.OrderNumberText = view.OrderItemNumberText = string.Empty;
				if (!actualOrderNumber.Equals(actualItem.SalesOrder) || !actualOrderItemNumber.Equals(actualItem.SalesOrderItem)) {
					view.OrderNumberText = actualItem.SalesOrder;
					view.OrderItemNumberText = actualItem.SalesOrderItem;
				}

				// Removing the current item makes the next InitData call move on to the following
				// item.
				items2Process.Remove(actualItem);
				return;
			}

            {
                // Queue exhausted: the user decides whether to close the sorting transaction.
                BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_FINISH_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
                if (result.Equals(BabelDialogResult.Yes))
                {
                    try
                    {
                        CompleteSortingOperation cseOperation = new CompleteSortingOperation();
                        CompleteSorting command = new CompleteSorting(cseOperation, session.ScannedDeliverable as IGoodsMovement, null, null);
                        IWorkflowController wfController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        wfController.Process(false);
                    }
                    catch (ContainerLockedException)
                    {
                        // A locked container stops here without navigating; any other exception
                        // still leads to the sort view.
                        return;
                    }
                    catch
                    {
                    }
                    Navigate("sortOutOfBlockedView");
                }
                else
                {
                    // Declining steps back in the navigation history without completing.
                    BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                }
            }
		}

		private void EnterClicked() {
			OkClicked(view.OrderNumberText, view.OrderItemNumberText);
		}
		private void OkClicked(string orderNumber, string orderItemNumber) {
            // Both numbers must be non-blank after trimming, otherwise the current item stays
            // active; the values are stored untrimmed.
            if (orderNumber.Trim().Equals(string.Empty) || orderItemNumber.Trim().Equals(string.Empty))
            {
				view.SetInputFocus();
				return;
			}

			actualItem.SalesOrder = orderNumber;
			actualItem.SalesOrderItem = orderItemNumber;

			InitData();
		}
		
		#region BarcodeScan

		/// <summary>
		/// A scan fills only the order number field, then re-arms the scanner.
		/// </summary>
		private void BarcodeScanned(string barcode) {
			view.OrderNumberText = barcode;
			view.SetInputFocus();
			SetScanner(true);
		}
		/// <summary>
		/// Each call also re-registers BarcodeScanned as the scan callback, so enabling the scanner
		/// always routes scans to this screen.
		/// </summary>
		private void SetScanner(bool enabled) {
			BabelAppContext.BabelContext.Scanner.Enable(enabled);
			BabelAppContext.BabelContext.Scanner.SetOnScan(BarcodeScanned);
		}
		#endregion
	}
}
