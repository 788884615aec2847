/*
 * Collects scanned containers into session.ContainerListProcess so they can be given a scheduled
 * test date. Each OK or scan runs a ContainerScanned workflow and validates the resulting
 * session.ScannedContainer for testing. It then adds the container to the list through a
 * ContainerListAddContainer workflow and refreshes the count header. Complete writes
 * session.AssignedTestDate to every listed container. Complete and a confirmed Cancel both go
 * through LeaveProcess, which resets the list, switches the transaction back to Testing and
 * unlocks the session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Common;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Util;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Action
{
	public class TestScanContainerAction : AContainerAction
	{
		private ITestScanContainerView view;

		public override void Navigate(string nextView)
		{
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}

		public override void  Perform(IBabelView view)
		{
			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");

			// The transaction stays ContainerServices while this screen is in use; LeaveProcess
			// sets it back to Testing.
			session.Transaction.Transaction = Transactions.ContainerServices;
			session.SelectedContainerType = ContainerType.None;

			this.view = view as ITestScanContainerView;

			this.view.OkButtonText = manager.GetString("OK");
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			
			// Handlers and the single barcode column are set up only while OkButtonClickedEvent
			// has no subscriber, so a repeated Perform on the same view does not add them twice.
			if (this.view.OkButtonClickedEvent == null)
			{
				this.view.OkButtonClickedEvent += OkClicked;	
				this.view.CompleteButtonClickedEvent += CompleteClicked;	
				List<ContainerListColumn> columns = new List<ContainerListColumn>();
				columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode,0));
				this.view.InitContainerListColumns(columns,BabelAppContext.BabelContext.HardwareType.LargeScreen,false);
			}
		
			BabelAppContext.BabelContext.Navigator.EnterHandler = OkClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			
			SetScanner();
			InitData();
			this.view.Show();
		}

		private void InitData()
		{
			session.ContainerListProcess.UpdateUserControl(view);
			view.SetListHeader(ContainerListColumnType.Barcode,manager.GetString("SCANNEDCONTAINERS") + ": " + view.ItemCount.ToString());
			// Complete is enabled only once session.ContainerListProcess reports that it has
			// started.
			view.CompleteEnabled = session.ContainerListProcess.IsStarted;
		}

		protected override void BarcodeScanned(string barcode)
		{
			view.Barcode = barcode;
			OkClicked();
		}

		private void OkClicked()
		{
			try
			{
				IOperation op = new ContainerScannedOperation();
				// ContainerScanned resolves view.Barcode with no container type given; after
				// Process the code reads the result from session.ScannedContainer.
				ICommand cmd = new ContainerScanned((ContainerScannedOperation)op,view.Barcode,ContainerType.None, "X", true);
				IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
				ctrl.Process(false);

				IContainer cont = session.ScannedContainer;
				// The field is cleared only after Process returns, so an exception from Process
				// leaves the barcode in place for the NoContainerFoundException handler.
				view.Barcode = string.Empty;
				IValidator val = ValidatorFactory.Instance.GetValidator(cont);
				val.Validate(Transactions.Testing);

				// Validation errors stop the scan only when ErrorsHandled returns false; when it
				// returns true, the container is still added.
				if (val.HasErrors &&
  				    !ErrorsHandled(this, val.Errors, Transactions.ContainerServices, cont))
				{
						SetScanner();
						return;
				}
				
				// For picking type "019" on a container not yet in the list, the user is asked
				// about the date already assigned, which is shown from PickingNumber. Yes clears
				// the scheduled date by passing an empty date and does not add the container; No
				// falls through and adds it.
				if (cont.CheckResult.PickingType.Equals("019"))
				{
					ContainerListPosition clp = new ContainerListPosition(cont, string.Empty);
					if (!session.ContainerListProcess.ContainsItem(clp))
					{
						BabelDialogResult dlgResult = BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_TEST_DATE_ALREADY_ASSIGNED"), StringUtil.ConvertScheduledTestDateToExternalFormat(cont.CheckResult.PickingNumber)), cont.Barcode, BabelMessageBoxButtons.YesNo);
						if (dlgResult.Equals(BabelDialogResult.Yes))
						{
							List<IContainer> cs = new List<IContainer>();
							cs.Add(cont);	
							try
							{
								IOperation clearDateOp = new SetScheduledTestingDateOperation();
								ICommand clearDateCmd = new SetScheduledTestingDate((SetScheduledTestingDateOperation)clearDateOp, cs, string.Empty);
								ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(clearDateCmd);
								ctrl.Process(false);
							}
							catch (Exception ex)
							{
								// A failed clear is only logged; the scan still ends here without
								// adding the container.
								log.Error("TestScanContainerAction - unpick container: ",ex);
							}

							SetScanner();
							return;
						}
					}
				}
		
				IOperation addContOp = new ContainerListAddContainerOperation();
				cmd = new ContainerListAddContainer((ContainerListAddContainerOperation)addContOp,session.ScannedContainer,string.Empty);
				ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
				ctrl.Process(false);
				InitData();
			}
            catch (GotoMdmException)
            { return; }
			catch (EmptyBarcodeException)
			{
			}
			catch (NoContainerFoundException)
			{
				// If HandleNoContainerFound returns true, the method returns at once; otherwise
				// the scanner is reset below.
				if(HandleNoContainerFound(view.Barcode))
				    return;
			}
            catch (LegacyMappingException)
			{
			}
			catch (WrongContainerTypeException)
			{
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("PALLET_NOT_PROCESSABLE"));
			}
			catch (WasConnectionErrorException) {}
			catch (Exception ex)
			{
				log.Error("TestScanContainerAction - OkClicked",ex);
			}
			// Reached after a successful add and after each caught exception except
			// GotoMdmException and a handled NoContainerFoundException, which both return early.
			SetScanner();
		}

		public void  CompleteClicked()
		{
			List<IContainer> containers = new List<IContainer>();
			foreach (ContainerListPosition clp in session.ContainerListProcess.ItemList)
				containers.Add(clp.Container);

			// With an empty list no date is written and the screen is left directly.
			if (containers.Count > 0)
			{
				try
				{
					IOperation op = new SetScheduledTestingDateOperation();
					ICommand cmd = new SetScheduledTestingDate((SetScheduledTestingDateOperation)op, containers, session.AssignedTestDate);
					IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
					ctrl.Process(false);
				}
				catch (ActionAbortedException)
				{
					// An aborted workflow keeps the user on the screen with the scanner reset; any
					// other error is also logged and shown before doing the same.
					SetScanner();
					return;
				}
				catch (Exception ex)
				{
					log.Error("TestScanContainerAction - CompleteClicked",ex);
					BabelAppContext.BabelContext.Dialog.Show(ex.Message);
					SetScanner();
					return;
				}
			}
			
			LeaveProcess();
		}

		public override void  CancelClicked()
		{
			// Confirmation is asked only once the list process has started; any answer other than
			// Yes keeps the screen.
			if (session.ContainerListProcess.IsStarted)
			{
				BabelDialogResult dlgResult = BabelAppContext.BabelContext.Dialog.
					Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"),string.Empty,BabelMessageBoxButtons.YesNo);
				switch (dlgResult)
				{
					case BabelDialogResult.Yes:
						break;
					default:
						return;
				}
				LeaveProcess();
				return;
			}
			LeaveProcess();
		}

		public void LeaveProcess()
		{
			// A new ContainerListProcess discards the collected containers before
			// base.CancelClicked leaves the screen.
			session.ContainerListProcess = new ContainerListProcess();			
			session.Transaction.Transaction = Transactions.Testing;
			session.UnlockAll();
			view.ClearContainers();
			base.CancelClicked();
		}

		public void SetScanner()
		{
			// Clears the barcode field and puts the focus back on it before enabling the scanner.
			view.Barcode = string.Empty;
			view.SetInputFocus();
			SetScanner(true);
		}
	}
}
