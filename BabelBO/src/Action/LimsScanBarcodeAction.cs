/*
 * Runs the LIMS screen where cylinders are scanned into the current fill batch. Perform sets up
 * the view and navigator keys, shows the order labels and loads the batch's containers through
 * InitData. Each scan, OK click or Enter press goes through OkClicked. OkClicked first runs the
 * ContainerScanned workflow, which fills session.ScannedContainer. It then validates that
 * container for the LIMS transaction and runs the LimsAddContainer workflow on
 * session.LimsFillBatch. After a successful add, InitData redraws the screen from the batch.
 * Complete runs the CompleteLims workflow and then drops the batch from the session; Cancel asks
 * for confirmation first.
 */
#region Using

using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using System.Collections;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.View.Lims;

#endregion

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Scan each container to add the container to the new junction of the LIMS.
    /// </summary>
    public class LimsScanBarcodeAction : AContainerAction
    {
        /// <summary>
        /// Set by Perform through the cast; every other method uses it, so Perform must run before
        /// any handler fires.
        /// </summary>
        private ILimsScanBarcodeView view;
        /// <summary>
        /// The fill batch's own container list, shared by reference; it is reloaded after every
        /// add.
        /// </summary>
        private IList<IBatchable> container;

        #region impl IAction

        /// <summary>
        /// Complete and the empty-barcode search both leave this screen through here, so the
        /// scanner is switched off before either of them opens the next view.
        /// </summary>
        public override void Navigate(string nextView)
        {
            // The scanner is switched off before leaving so scans do not reach this screen from
            // elsewhere.
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            BabelContext.Navigator.ActionText = manager.GetString("SCANCYLINDER");
            // Enter runs the same path as the OK button, so a typed barcode is submitted just like
            // a scanned one.
            BabelContext.Navigator.EnterHandler = OkClicked;
            BabelContext.Navigator.EscapeHandler = CancelClicked;
            // The cast gives null for any other view type, and the property sets that follow would
            // then throw.
            this.view = view as ILimsScanBarcodeView;
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CompleteButtonText = manager.GetString("COMPLETE");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            
            SetOrderLabels();
            // The list columns and handlers are set up only once, on the first show.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.CompleteButtonClicked += CompleteClicked;

                List<ContainerListColumn> listColumns = new List<ContainerListColumn>();
                // Only the barcode column is shown in the container list.
                listColumns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));

                this.view.InitContainerListColumns(listColumns, BabelContext.HardwareType.LargeScreen, false);
            }

            // Enabling the scanner and loading data before Show means the list and count are
            // already filled when the screen appears.
            SetScanner(true);
            InitData();
            this.view.Show();
            this.view.SetInputFocus();
        }
        #endregion impl IAction

        private void SetOrderLabels()
        {
            // Any failure here, such as a missing fill batch or filling, is only logged, and the
            // labels stay as cleared at the start.
            try
            {
                // Both labels are cleared first, so an exception part way through does not leave
                // text from an earlier batch.
                view.SetSalesItemLabelText(string.Empty);
                view.SetOrderLabelText(string.Empty);

                // With a sales order the label shows process and sales order, plus a line for the
                // item; otherwise it shows the process order alone.
                bool hasSalesOrderNumber = 
                    ! String.IsNullOrEmpty(session.LimsFillBatch.Filling.SalesOrderNumber);

                string orderLabelText;
                if (hasSalesOrderNumber)
                {
                    string salesOrderLabel = 
                        string.Format("{0}: {1}", 
                                      manager.GetString("OBJECT_SD_ORDER_SHORT"),
                                      session.LimsFillBatch.Filling.SalesOrderNumber);

                    string salesItemLabel =
                        string.Format("{0}: {1}",
                                      manager.GetString("OBJECT_SD_ORDER_ITEM"),
                                      session.LimsFillBatch.Filling.SalesItem);

                    // For example, with process order 100 and sales order 200, this gives
                    // "<process order short text>: 100 <sales order short text>: 200".
                    orderLabelText =
                        string.Format("{0}: {1} {2}", 
                                      manager.GetString("OBJECT_PROCESS_ORDER_SHORT"),
                                      session.LimsFillBatch.Filling.ProcessOrderNumber, 
                                      salesOrderLabel);
                    view.SetSalesItemLabelText(salesItemLabel);
                }
                else
                {
                    orderLabelText =
                        string.Format("{0}: {1}",
                                      manager.GetString("OBJECT_PROCESS_ORDER"),
                                      session.LimsFillBatch.Filling.ProcessOrderNumber);
                    view.SetSalesItemLabelText(string.Empty);
                }
                view.SetOrderLabelText(orderLabelText);
            }
            catch (Exception ex)
            {
                log.Error("LimsScanBarcodeAction -> SetOrderLabels(): ", ex);
            }
        }

        /// <summary>
        /// Rebuilds the screen from session.LimsFillBatch: it resets the input, clears the list,
        /// adds each list position and updates the amount and the Complete button.
        /// </summary>
        private void InitData()
        {
            ResetScanner();
            view.ClearBarcodes();

            session.SelectedContainerType = ContainerType.Cylinder;

            container = session.LimsFillBatch.Container;

            foreach (ContainerListPosition clpos in session.LimsFillBatch.ContainerListPositions)
            {
                view.AddContainer(clpos);
            }

            // With three containers in the batch, this reads "<amount text>: 3".
            view.SetQtyLabelText(string.Format("{0}: {1}", manager.GetString("AMOUNT"), container.Count.ToString()));
            // Complete is enabled only once at least one container is in the batch.
            view.CompleteEnabled = container.Count > 0;
        }

        /// <summary>
        /// A scanned code is placed in the barcode field and then handled exactly like a press of
        /// OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.Barcode = barcode;
            OkClicked();
        }
        /// <summary>
        /// If the lookup leaves session.ScannedContainer null, nothing is added, but the InitData
        /// call at the end still runs.
        /// </summary>
        private void OkClicked()
        {
            try
            {
                ContainerScannedOperation operation = new ContainerScannedOperation();
                // ContainerType.None together with the "X" flag is what this scan passes; the
                // lookup sets session.ScannedContainer.
                ICommand wfe = new ContainerScanned(operation, view.Barcode, ContainerType.None, "X", true, false, false);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(wfe);
                controller.Process(false);

                if(session.ScannedContainer != null)
                {
                    // The factory picks a validator for the scanned container, and it is run
                    // against the LIMS transaction rules.
                    IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                    validator.Validate(Transactions.Lims);
                    
                    if (validator.HasErrors)
                    {
                        try
                        {
                            // If validation errors stay unhandled, the container is not added and
                            // the input is reset for the next scan.
                            if (!ErrorsHandled(this, validator.Errors, Transactions.Lims, session.ScannedContainer))
                            {
                                ResetScanner();
                                return;
                            }
                        }
                        catch (GotoMdmException)
                        {
                            // Returns without resetting the input or refreshing the list.
                            return;
                        }
                    }
                    
                    // The container is added only after validation passed or its errors were
                    // handled.
                    LimsAddContainerOperation limsAddContainerOperation = new LimsAddContainerOperation();
                    wfe = new LimsAddContainer(limsAddContainerOperation, session.LimsFillBatch, session.ScannedContainer);
                    controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(wfe);
                    controller.Process(false);
                }
            }
            catch (WasConnectionErrorException)
            {
                // On a connection error or a locked container, the input is cleared and made ready
                // for the next scan; the list is not refreshed.
                ResetScanner();
                return;
            }
            catch (ContainerLockedException)
            {
                ResetScanner();
                return;
            }
            catch (EmptyBarcodeException ex)
            {
                // An empty barcode opens container search only for users allowed to maintain
                // master data; the mark lets that flow return here.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    BabelContext.Navigator.SetMark();
                    Navigate("mdmSearchContainerView");
                }
                log.Debug("LimsScanBarcodeAction - OkClicked", ex);
                return;
            }
            catch (NoContainerFoundException)
            {
                // The unknown barcode is passed to the base handler, and the list is not refreshed
                // here.
                HandleNoContainerFound(view.Barcode);
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is logged only at debug level, and the input is reset so
                // scanning can go on.
                log.Debug("LimsScanBarcodeAction - Unexpected Exception:", ex);
                ResetScanner();
                return;
            }
            // Reached only after a successful add, to refresh the list, count and Complete button.
            InitData();
        }
        /// <summary>
        /// Runs only when the batch counts at least one cylinder, so a click on an empty batch has
        /// no effect.
        /// </summary>
        public void CompleteClicked()
        {
            // With no cylinders in the batch, Complete does nothing.
            if (session.LimsFillBatch.CountCylinder() > 0)
            {
                try
                {
                    CompleteLimsOperation operation = new CompleteLimsOperation();
                    CompleteLims wfe = new CompleteLims(operation, session.LimsFillBatch);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(wfe);
                    // If the workflow aborts, the lines after this one are skipped, so the batch
                    // stays in the session.
                    controller.Process(false);

                    // The batch is cleared only after completion succeeds, so a failure keeps it
                    // for another try.
                    session.LimsFillBatch = null;

                    Navigate("limsEnterDataView");
                }
                catch (ActionAbortedException)
                {
                    // An aborted completion shows an error and calls this view again, and the
                    // batch stays in the session for another try.
                    BabelContext.Dialog.Show(manager.GetString("ERROR_COMPLETE_LIMS"));
                    Navigate("limsScanBarcodeView");
                }
            }
        }

        public override void CancelClicked()
        {
            // Only Yes leaves the transaction; No, or any other result, keeps the screen as it is.
            BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
            switch (result)
            {
                case BabelDialogResult.Yes:
                    // The view's container list is cleared before the base cancel handling runs.
                    LeaveProcess();
                    base.CancelClicked();
                    break;

                case BabelDialogResult.No:
                    break;
            }
        }

        private void LeaveProcess()
        {
            view.ClearContainers();
        }

        /// <summary>
        /// Turns the scanner back on, empties the barcode field and returns focus to it. It is used
        /// after failed scans and at the start of InitData.
        /// </summary>
        private void ResetScanner()
        {
            SetScanner(true);
            view.Barcode = string.Empty;
            view.SetInputFocus();
        }
    }
}
