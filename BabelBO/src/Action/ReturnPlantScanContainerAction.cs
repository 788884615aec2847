/*
 * Collects containers for return to a plant. Each scanned barcode is loaded through the workflow,
 * validated if it has no container id, and looked up for its last customer movement. It is then
 * added to the container list held in the session, with that movement's end plant as the return
 * plant. The list view is redrawn from session.ContainerListProcess after each change, and
 * Complete or Cancel discards the list by replacing that process.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Action
{
    public class ReturnPlantScanContainerAction : AContainerAction
    {
        IReturnPlantScanContainerView view;
        /// <summary>
        /// Column definitions kept across visits; they are added only inside the once-only
        /// subscription block, so repeated Performs do not duplicate columns.
        /// </summary>
        List<ContainerListColumn> columns = new List<ContainerListColumn>();

        #region IAction Members

        public override void Navigate(string nextView)
        {
            // The scanner is turned off on leaving; Perform turns it back on through SetScanner
            // when this view is shown again.
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            BabelContext.Navigator.ActionText = manager.GetString("SCAN_CONTAINER");
            // Clears any container type preset by an earlier action before the untyped scan in
            // OkClicked.
            session.SelectedContainerType = ContainerType.None;
            this.view = view as IReturnPlantScanContainerView;
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CompleteButtonText = manager.GetString("COMPLETE");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");

            // Handlers and columns are set up only on first use of the view instance, so a
            // repeated Perform neither doubles the handlers nor adds columns twice.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CompleteButtonClickedEvent += new ButtonClicked(CompleteClicked);

                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));
                columns.Add(new ContainerListColumn(ContainerListColumnType.ReturnPlant, 100));

                this.view.InitContainerListColumns(columns, BabelContext.HardwareType.LargeScreen, false);
            }
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            SetHeader();
            // Header, input and list are refreshed on every visit, so containers collected earlier
            // in the session stay visible.
            SetScanner();
            InitData();
            this.view.Show();
        }

        private void SetHeader()
        {
            view.SetListHeader(ContainerListColumnType.Barcode, manager.GetString("BARCODE"));
            view.SetListHeader(ContainerListColumnType.ReturnPlant, manager.GetString("CONTAINER_RETURN_PLANT"));
        }

        private void InitData()
        {
            session.ContainerListProcess.UpdateUserControl(view);
        }

        protected override void BarcodeScanned(String barcode)
        {
            // OkClicked reads the barcode from the view, so the scanned value is written there
            // first.
            view.Barcode = barcode;
            OkClicked();
        }
        #endregion

        #region abstract methods implementation

        private void OkClicked()
        {
            try
            {
                ContainerScannedOperation containerOp = new ContainerScannedOperation();
                // Unlike the pallet scan, no particular container type is requested here.
                ICommand command = new ContainerScanned(containerOp, view.Barcode, ContainerType.None, string.Empty, true);
                IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflowController.Process(false);

                IContainer container = session.ScannedContainer;

                // A container without a container id is validated for master data maintenance; if
                // its errors are not handled, the list and input are refreshed and the container
                // is not added.
                if (container.ContainerId.Equals(string.Empty))
                {
                    var v = Validating.ValidatorFactory.Instance.GetValidator(container);

                    // A GotoMdmException leaves without resetting the input or adding the
                    // container.
                    try
                    {
                        v.Validate(Transaction.Transactions.MasterdataMaintenance);

                        if (v.HasErrors)
                        {
                            if (!ErrorsHandled(this, v.Errors, Transaction.Transactions.MasterdataMaintenance, container))
                            {
                                InitData();
                                SetScanner();
                                return;
                            }
                        }
                    }
                    catch (GotoMdmException)
                    {
                        return;
                    }
                }

                // The end plant of the last customer movement becomes the return plant; "?" is
                // stored when there is no movement or its end plant is empty.
                GetLastCustomerMovementOperation mvtOperation = new GetLastCustomerMovementOperation();
                command = new GetLastCustomerMovement(mvtOperation, container.Barcode, false, true, true);
                workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflowController.Process(false);

                ContainerListAddContainerOperation addContainerOp = new ContainerListAddContainerOperation();
                command = new ContainerListAddContainer(addContainerOp, session.ScannedContainer, mvtOperation.LastCustomerMovement == null || mvtOperation.LastCustomerMovement.Endplant.Equals(string.Empty) ? "?" : mvtOperation.LastCustomerMovement.Endplant);
                workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflowController.Process(false);
                InitData();
            }
            catch (EmptyBarcodeException)
            {
                // no barcode entered
            }
            catch (NoContainerFoundException)
            {
                // Only the not-found case returns early; empty barcodes, legacy mapping and
                // connection errors, and other logged exceptions fall through to the input reset
                // at the end.
                if (!HandleNoContainerFound(view.Barcode))
                {
                    SetScanner();
                }
                return;
            }
            catch (LegacyMappingException)
            {
                // already handled
            }
            catch (WasConnectionErrorException)
            {

            }
            catch (Exception ex)
            {
                AbstractAction.log.Error("ContainerListScanContainerAction - OkClicked", ex);
            }
            SetScanner();
        }

        /// <summary>
        /// Completing ends the same way as cancelling, so the collected list is dropped.
        /// </summary>
        public void CompleteClicked()
        {
            CancelClicked();
        }

        public override void CancelClicked()
        {
            // A fresh ContainerListProcess discards every collected container before the base
            // cancel runs.
            session.ContainerListProcess = new Process.ContainerListProcess();
            view.ClearContainers();
            base.CancelClicked();
        }

        #endregion

        /// <summary>
        /// Clears and refocuses the input, then re-enables the scanner.
        /// </summary>
        private void SetScanner()
        {
            view.Barcode = String.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }

    }
}
