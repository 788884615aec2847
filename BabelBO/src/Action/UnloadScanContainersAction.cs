/*
 * Unloads a deliverable by scanning. Each scanned container is picked into
 * session.ScannedDeliverable through a PickContainer workflow, and the item list is then rebuilt
 * from the deliverable. A scan that yields an untracked product opens glEnterQuantityView instead;
 * when this action initializes again, TasksOnInitialization adds that product before refreshing
 * the list. Check reports missing and extra barcodes, Complete runs CompleteUnloading after
 * confirmation, and leaving through Cancel or Complete first drops session.ScannedOfflineTicket.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Common;
using Vallalor.Babel.View;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Action
{
	public class UnloadScanContainersAction : AContainerAction
	{
		private IUnloadScanContainersView view;
		
		public override void Navigate(string nextView)
		{
			// The scanner stays off while the next view is shown; InitPickables enables it again.
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}

		public override void Perform(IBabelView view)
		{
			this.view = view as IUnloadScanContainersView;

			session.SelectedContainerType = ContainerType.None;

			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");

			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.CheckButtonText = manager.GetString("UNLOAD_CHECK");
			this.view.CancelButtonText = manager.GetString("COMPLETE");
			this.view.OkButtonText = manager.GetString("OK");
			// Handlers and product list columns are set up only while OkButtonClicked has no
			// subscriber, so a repeated Perform does not attach them twice; column titles are
			// still set on every call.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += OkClicked;
				this.view.CheckButtonClicked += CheckClicked;
				this.view.CompleteButtonClicked +=CompleteClicked;
				InitColumns();
			}
			
			BabelAppContext.BabelContext.Navigator.EnterHandler = OkClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			SetColumnTitles();
			this.view.Show();
		}

		protected override void TasksOnInitialization()
		{
			// A product left in session.ScannedUntracked by an earlier scan is added before the
			// item list is rebuilt.
			if (session.ScannedUntracked != null)
				AddProduct();

			InitPickables();
		}

		private void AddProduct()
		{
			try 
			{
				IOperation op = new AddUntracked2DeliverableOperation();
				// Passes "02" when the product is full and "01" otherwise.
				ICommand cmd = new AddUntracked2Deliverable((AddUntracked2DeliverableOperation)op, session.ScannedDeliverable, session.ScannedUntracked, session.ScannedUntracked.Product.IsFull ? "02" : "01");
				IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
				ctrl.Process(false);
			}
			catch (ActionAbortedException) {}
			catch (Exception ex) {
				log.Error("APickContainerListAction - InitPickables",ex);
			}
			// Cleared whether or not the add succeeded, so the same product is not added again on
			// the next initialization.
			session.ScannedUntracked = null;
		}
		
		protected override void BarcodeScanned(string barcode)
		{
			view.Barcode = barcode;
			OkClicked();
		}

		protected void OkClicked()
		{
			// Kept in a local because the field is cleared below, before HandleNoContainerFound
			// may need the value.
			string barcode = view.Barcode;
			try
			{
				IOperation op = new ContainerScannedOperation();
				// The barcode field is cleared only after the command has captured it; the
				// NoContainerFound handler below reads the barcode taken before the field was cleared.
				ICommand cmd = new ContainerScanned((ContainerScannedOperation)op,view.Barcode,ContainerType.None, string.Empty, false);
				view.Barcode = string.Empty;
				IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
				ctrl.Process(false);
			}
			catch (EmptyBarcodeException)
			{
				// Empty barcodes, legacy mapping errors and connection errors only rebuild the
				// list, which also enables the scanner again.
				InitPickables();
				return;
			}
			catch (NoContainerFoundException)
			{
				// If HandleNoContainerFound returns true, the screen is left as it is; otherwise
				// the list is rebuilt.
				if(!HandleNoContainerFound(barcode))
				    InitPickables();
				return;
			}
			catch (LegacyMappingException)
			{
				InitPickables();
				return;
			}
			catch (WasConnectionErrorException)
			{
				InitPickables();
				return;
			}
			catch
			{
				// Any other exception returns without rebuilding the list or enabling the scanner
				// again.
				return;
			}
			IContainer scannedContainer = session.ScannedContainer;
			// A tracked container is picked into the deliverable; otherwise an untracked product
			// goes to the quantity screen; if neither is set, nothing more happens.
			if (scannedContainer != null)
			{
				try 
				{
					IOperation op = new PickContainerOperation();
					ICommand cmd = new PickContainer((PickContainerOperation)op,session.ScannedDeliverable,scannedContainer,"01", this, false);
					IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
					ctrl.Process(false);
					// The list is refreshed only after a successful pick; a failure is logged and
					// the scanner is not enabled again here.
					InitPickables();
				}
				catch (Exception ex)
				{
					log.Error("UnloadScanContainersAction - OkClicked: Unexpected error",ex);
				}
			}
			else if (session.ScannedUntracked != null)
			{
				Navigate("glEnterQuantityView");
			}
		}

		private void InitPickables()
		{
			view.ClearPickedList();
			view.SetInputFocus();
			List<IProductItem> items = new List<IProductItem>();

			// Each deliverable item is cast with as, so an item that is not an IProductItem
			// becomes a null entry in the list.
			foreach (IItem item in session.ScannedDeliverable.Items)
				items.Add(item as IProductItem);

			view.SetUnloadItems(items);
			// Every path that rebuilds the list also enables the scanner again.
			SetScanner(true);
		}

		protected void InitColumns()
		{
			ProductListConfig config = session.User.GetProductListConfig(ProductListTransaction.Unloading);
			// Columns, sorting, extra load and bold settings come from the user's unloading
			// configuration; an ItemInfo of "X" turns the item info flag on, and any other value
			// turns it off.
			view.InitProductListColumns(
				config.Columns, 
				config.ItemInfo.Equals("X"), 
				BabelAppContext.BabelContext.HardwareType.LargeScreen, 
				true,
				config.SortingTypeInt,
				config.ExtraloadTypeInt,
				config.BoldTextBool,
				false);
			// With MATNR_FROM_PRODUCTLIST active, clicking a material puts its number into the
			// barcode field; it is submitted only when OK or Enter is pressed.
			if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
				view.SetHandler(ColumnClick, null);
			else
				view.SetHandler(null, null);
		}

		public void ColumnClick(string selectedMaterialNumber)
		{
			view.Barcode = selectedMaterialNumber;
			view.SetInputFocus();
		}

		protected virtual void SetColumnTitles()
		{			
			view.SetListHeader(ProductListColumnType.Description,manager.GetString("PRODUCT"));
			view.SetListHeader(ProductListColumnType.MaterialNumber,manager.GetString("MATERIAL"));
			view.SetListHeader(ProductListColumnType.ActualQuantity,manager.GetString("QUANTITY"));
			view.SetListHeader(ProductListColumnType.OrderedQuantity,manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
			view.SetListHeader(ProductListColumnType.SalesUnit,manager.GetString("UNIT"));
			view.SetListHeader(ProductListColumnType.Status,manager.GetString("STATUS"));
			view.SetListHeader(ProductListColumnType.Volume,manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
			view.SetListHeader(ProductListColumnType.VolumeUnit,manager.GetString("LABEL_UNIT"));
		}

		protected void CheckClicked()
		{
			StringBuilder result = new StringBuilder();
			// session.ScannedDeliverable must be an UnloadCollection, and both dictionaries must
			// hold the keys "01" and "02", or these lookups throw.
			Dictionary<string,List<string>> missing = (session.ScannedDeliverable as UnloadCollection).GetRequiredBarcodes();
			Dictionary<string,List<string>> extra = (session.ScannedDeliverable as UnloadCollection).GetExtraloadBarcodes();
			// Key "01" is reported with the EMPTY texts and "02" with the FULL texts, missing
			// lists before extra ones; every message except the extra full one ends with a
			// newline.
			if (missing["01"].Count > 0)
				result.Append(string.Format(manager.GetString("UNLOAD_MISSING_BARCODES_EMPTY"),StringUtil.CreateBarcodeList(missing["01"],true))).Append("\n");
			if (missing["02"].Count > 0)
				result.Append(string.Format(manager.GetString("UNLOAD_MISSING_BARCODES_FULL"),StringUtil.CreateBarcodeList(missing["02"],true))).Append("\n");
			if (extra["01"].Count > 0)
				result.Append(string.Format(manager.GetString("UNLOAD_EXTRA_BARCODES_EMPTY"),StringUtil.CreateBarcodeList(extra["01"],true))).Append("\n");
			if (extra["02"].Count > 0)
				result.Append(string.Format(manager.GetString("UNLOAD_EXTRA_BARCODES_FULL"),StringUtil.CreateBarcodeList(extra["02"],true)));
			// With nothing missing or extra, the dialog shows UNLOAD_OK instead.
			if (result.Length == 0)
				result.Append(manager.GetString("UNLOAD_OK"));
			BabelAppContext.BabelContext.Dialog.Show(result.ToString());
			view.SetInputFocus();
		}

		public override void CancelClicked()
		{
			// Unlike Complete, cancelling runs no unloading workflow; after Yes only the offline
			// ticket is dropped before leaving.
			BabelDialogResult dlgResult = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"),string.Empty,BabelMessageBoxButtons.YesNo);
			switch (dlgResult)
			{
				case BabelDialogResult.Yes:
					break;
				default:
					return;
			}
			LeaveProcess();
		}
		
		public void CompleteClicked()
		{
			BabelDialogResult dlgResult = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_FINISH_TRANSACTION"),string.Empty,BabelMessageBoxButtons.YesNo);
			switch (dlgResult)
			{
				case BabelDialogResult.Yes:
					break;
				default:
					return;
			}
			IOperation completeUnloadingOp = new CompleteUnloadingOperation();
			ICommand completeUnloadingCmd = new CompleteUnloading((CompleteUnloadingOperation)completeUnloadingOp);
			IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(completeUnloadingCmd);
			try
			{
				// An aborted workflow keeps the user on the screen; other exceptions are not
				// caught here and reach the caller.
				ctrl.Process(false);
			}
			catch (ActionAbortedException)
			{
				return;
			}
			LeaveProcess();
		}

		private void LeaveProcess()
		{
			try
			{
				IOperation dropTicketOp = new DropOfflineTicketOperation();
				ICommand dropTicketCmd = new DropOfflineTicket((DropOfflineTicketOperation)dropTicketOp, session.ScannedOfflineTicket, false);
				IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(dropTicketCmd);
				ctrl.Process(false);
			}
			catch (Exception ex)
			{
				// A failed drop is only logged at debug level, and the screen is left anyway.
				log.Debug("UnloadScanContainersAction: ResetOfflineTicketOperation failed" + ex.Message);
			}
			base.CancelClicked();
		}
	}
}
