/*
 * Drives the filling screen, where cylinders are scanned into the session's fill batch and the
 * batch is then completed. Perform sets the texts and offers the automatic cross-border-movement
 * option only to users allowed that transaction. It wires the events once and calls InitData,
 * which rebuilds the list from session.FillBatch and enables the buttons. OkClicked is reached by
 * the OK button, Enter or a scan; it runs a container-scanned workflow, validates the container,
 * checks its fill counter and runs a fill-container workflow. ChargeCompleteClicked completes the
 * batch and picks the next view by palletising, ice-bin and batch-number needs.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.View;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Action
{
    public class FillScanBarcodeAction : AContainerAction
    {
        private IFillScanBarcodeView view;
        /// <summary>
        /// Taken from session.FillBatch.Container on each InitData call. ChargeCompleteClicked
        /// passes it to the completion command and reads its first element.
        /// </summary>
        private List<IBatchable> container;
        
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IFillScanBarcodeView;
            
            BabelContext.Navigator.ActionText = manager.GetString("SCANCYLINDER");
            BabelContext.Navigator.EscapeHandler = new Vallalor.Babel.Navigation.EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new Vallalor.Babel.Navigation.EnterActionHandler(OkClicked);

            this.view.OkButtonText = manager.GetString("OK");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.QuantityLabelText = manager.GetString("QUANTITY")+":";
            this.view.PalletizeButtonText = manager.GetString("PALLETIZING");
            this.view.ChargeCompleteButtonText = manager.GetString("CHARGECOMPLETE");
            this.view.AutomaticCrossBorderMovementCheckBoxText = manager.GetString("AUTO_CBM");
            this.view.ProductDescriptionLabelText = session.FillBatch.Description;

            if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
            {
                this.view.AutoCBMCheckBoxChecked = session.FillBatch.AutoCrossBorderMovement;
                this.view.AutoCBMCheckBoxVisible = true;
            }
            else
            {
                // The chained assignment writes false to the batch first and then to the check
                // box, so the batch cannot keep an automatic movement the user is not allowed to
                // book.
                this.view.AutoCBMCheckBoxChecked = session.FillBatch.AutoCrossBorderMovement = false;
                this.view.AutoCBMCheckBoxVisible = false;
            }

            // A null OK event marks an unwired view, so handlers and columns are attached only
            // once per view instance.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.PalletizeButtonClicked += new ButtonClicked(PalletizeClicked);
                this.view.ChargeCompleteButtonClicked += new ButtonClicked(ChargeCompleteClicked);
                this.view.AutomaticCrossBorderMovementButtonClicked += new CheckboxCheckedChanged(AutomaticCrossBorderMovementClicked);

                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));
                columns.Add(new ContainerListColumn(ContainerListColumnType.MaterialNumber, 100));

                this.view.InitContainerListColumns(columns, BabelContext.HardwareType.LargeScreen);
            }
            
            SetHeaders();
            InitData();
            this.view.Show();
        }

        protected void SetHeaders()
        {
            view.InitContainerListHeader(ContainerListColumnType.Barcode, manager.GetString("BARCODE"));
            view.InitContainerListHeader(ContainerListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
        }

        protected override void BarcodeScanned(string barcode)
        {            
            view.Barcode = barcode;

            OkClicked();
        }

        protected void InitData()
        {
            // Each refresh reopens the batch: IsCompleted and TrackedUsedAsUntracked are reset,
            // and the session's selected container type follows the batch's required type.
            session.FillBatch.IsCompleted = false;

            ResetScanner();
            view.ClearBarcodes();

            session.FillBatch.TrackedUsedAsUntracked = false;

            session.SelectedContainerType = session.FillBatch.RequiredContainerType;
            container = session.FillBatch.Container;

            foreach (ContainerListPosition cp in session.FillBatch.ContainerListPositions)
            {
                view.AddContainer(cp);
            }

            view.ProductDescriptionLabelText = session.FillBatch.Description;
            view.QuantityValueLabelText = container.Count.ToString();

            // Completing needs at least one scanned container. Palletising needs an unpalletised
            // cylinder and the FILLING_PALLETISATION user parameter to be active.
            view.ChargeCompleteButtonEnabled = container.Count > 0;
            view.PalletizeButtonEnabled = session.FillBatch.HasUnpalletizedCylinder && session.User.ParameterActive("FILLING_PALLETISATION");
        }

        /// <summary>
        /// Makes the Scanner active for this Action
        /// </summary>
        private void ResetScanner()
        {
            SetScanner(true);
            view.Barcode = string.Empty;
            view.SetInputFocus();
        }

        protected void OkClicked()
        {                       
            try
            {
                ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
                // The fifth argument evaluates as (ALLOW_UNTRACKED_TRACKED_EMPTY empty AND the
                // filling is absent or not ice-bin content) OR the batch already holds containers
                // OR no product is specified. For example, with the parameter set, a product
                // specified and no containers yet, it is false; after the first container it is
                // true.
                ICommand containerScannedCommand = new ContainerScanned(containerScannedOperation, view.Barcode, ContainerType.None, "X", session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty) && (session.FillBatch.GetFilling() == null || !session.FillBatch.GetFilling().Product.IsIceBinContent) || session.FillBatch.Container.Count != 0 || !session.FillBatch.IsProductSpecified, true, true);
                IWorkflowController containerScannedWC = BabelContext.WorkFlowControllerFactory.GetWorkflowController(containerScannedCommand);
                containerScannedWC.Process(false);

                // A tracked container goes on to validation and filling. Otherwise an untracked
                // scan of the batch's own product leads to quantity entry.
                if (session.ScannedContainer != null)
                {
                    IValidator containerValidator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                    containerValidator.Validate(Transactions.Filling);
                    
                    if (containerValidator.HasErrors)
                    {
                        try
                        {
                            // A false result abandons this scan and resets the scanner; true
                            // carries on to filling.
                            if (!ErrorsHandled(this, containerValidator.Errors, Transactions.Filling, session.ScannedContainer))
                            {
                            	ResetScanner();
                                return;
                            }
                        }
                        catch (GotoMdmException ex)
                        {
                            // GotoMdmException ends the method with no scanner reset and no
                            // refresh.
                            return;
                        }
                    }

                    try
                    {
                        // The counter check only warns: it shows a dialog and any error in it is
                        // only logged, so filling proceeds either way.
                        int fillCounter = (session.ScannedContainer as IBatchable).FillCounter;

                        // Negative counters are skipped; -1 is the value
                        // CheckFillingAddContainerOperation treats as not registered for counting.
                        if (fillCounter >= 0)
                        {
                            int max = session.User.GetParameterIntegerValue("FILLING_MAX_ALLOWED");

                            // A FILLING_MAX_ALLOWED of 0 or less means no limit. Example: with max
                            // 10, a counter of 10 warns and 9 does not.
                            if (max > 0 && fillCounter >= max)
                            {
                            	BabelContext.Dialog.Show(manager.GetString("FILLING_MAX_EXCEEDED", session.ScannedContainer.Barcode, max));
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        log.Error("FillScanBarcodeAction - Error when checking filling counter", e);
                    }

                    FillContainerOperation fillContainerOperation = new FillContainerOperation();
                    ICommand fillContainerCommand = new FillContainer(fillContainerOperation, session.FillBatch, session.ScannedContainer, this);
                    IWorkflowController fillContainerWC = BabelContext.WorkFlowControllerFactory.GetWorkflowController(fillContainerCommand);
                    fillContainerWC.Process(false);
                }
                else if (session.ScannedUntracked != null && session.ScannedUntracked.Product.Equals(session.FillBatch.GetFilling().Product))
                {
                    // Cleared before navigating to quantity entry; the return skips the InitData
                    // refresh.
                    session.ScannedUntracked = null;
                    Navigate("glEnterQuantityView");
                    return;
                }
            }
            catch (InvalidStorageLocationException)
            {
                BabelContext.Dialog.Show(manager.GetString("INVALID_STORAGE_LOCATION"));
                ResetScanner();
                return;
            }
            catch (LegacyMappingException)
            {
                ResetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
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
                // Only users with master-data maintenance rights are sent on: to search if a
                // product is specified, otherwise to container-type selection, with SetMark called
                // first. Other users get only a debug log, and the scanner is not reset.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    BabelContext.Navigator.SetMark();
                    if (session.FillBatch.IsProductSpecified)
                    {
                        Navigate("mdmSearchContainerView");
                    }
                    else
                    {
                        Navigate("mdmSelectContainerTypeView");
                    }
                }

                log.Debug("FillScanBarcodeAction - OkClicked", ex);
                return;
            }
            catch (NoContainerFoundException)
            {
                HandleNoContainerFound(view.Barcode);
                return;
            }
            catch (Exception e)
            {
                log.Debug("FillScanBarcodeAction - Unexpected Exception:", e);

                ResetScanner();
                return;
            }

            // Reached only when no exception ended the method, including a scan that matched
            // neither a tracked container nor the batch's product.
            InitData();
        }

        protected void ChargeCompleteClicked()
        {
            // An empty batch just returns to product input; InitData also disables the button in
            // that state.
            if (session.FillBatch.Container.Count > 0)
            {
                // Batch-managed batches need an extra confirmation, and declining stops before any
                // workflow runs.
                if (!ShowFillMedicalDialog())
                {
                    return;
                }

                try
                {
                    FillScanBarcodeCompleteOperation fillScanBarcodeCompleteOperation = new FillScanBarcodeCompleteOperation();
                    ICommand fillScanBarcodeCompleteCommand = new FillScanBarcodeComplete(fillScanBarcodeCompleteOperation, container);
                    IWorkflowController fillScanBarcodeCompleteWC = BabelContext.WorkFlowControllerFactory.GetWorkflowController(fillScanBarcodeCompleteCommand);
                    fillScanBarcodeCompleteWC.Process(false);

                    // Set only after the completion workflow succeeded; the next InitData resets
                    // it to false.
                    session.FillBatch.IsCompleted = true;

                    // Next-view order: palletising if there are unpalletised cylinders and
                    // FILLING_PALLETISATION is non-empty, then ice-bin quantity entry if the first
                    // container is an ice bin, then batch-number entry. Only otherwise is the
                    // filling completed here.
                    if (session.FillBatch.HasUnpalletizedCylinder && !session.User.GetParameterValue("FILLING_PALLETISATION").Equals(string.Empty))
                    {
                        Navigate("fillPalletisingView");
                    }
                    else if (container[0].IsIceBin)
                    {
                        Navigate("fillIcebinEnterQuantityView");
                    }
                    else if (session.FillBatch.IsBatchManagedOrSplitValidation)
                    {
                        Navigate("fillEnterBatchNumberView");
                    }
                    else
                    {
                        try
                        {
                            CompleteFillingOperation completeFillingOperation = new CompleteFillingOperation();
                            fillScanBarcodeCompleteCommand = new Workflow.Command.CompleteFilling(completeFillingOperation, session.FillBatch);
                            fillScanBarcodeCompleteWC = BabelContext.WorkFlowControllerFactory.GetWorkflowController(fillScanBarcodeCompleteCommand);
                            fillScanBarcodeCompleteWC.Process(false);

                            // The session's batch is dropped only after CompleteFilling succeeded.
                            session.FillBatch = null;
                            Navigate("fillInputStationProductView");
                            return;
                        }
                        catch (ActionAbortedException)
                        {
                            // An aborted completion shows an error and reopens this screen, with
                            // the batch still in the session.
                            BabelContext.Dialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                            Navigate("fillScanBarcodeView");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure during completion is only logged and no navigation
                    // happens.
                    log.Error("FillScanBarcodeAction - ChargeCompleteClicked", ex);
                }
            }
            else
            {
                Navigate("fillInputStationProductView");
            }
        }

        protected void AutomaticCrossBorderMovementClicked(bool active)
        {
            session.FillBatch.AutoCrossBorderMovement = active;
        }

        protected void SearchFinished()
        {
            this.Navigate("fillScanBarcodeView");
        }

        public override void CancelClicked()
        {
            // Only Yes clears the batch and hands on to the base cancel; any other answer keeps
            // the screen as it is.
            BabelDialogResult dialogResult = BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
            switch (dialogResult)
            {                   
                case BabelDialogResult.Yes:
                        this.session.FillBatch.Clear();
                        base.CancelClicked();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true at once for batches that are not batch-managed. Batch-managed ones need a
        /// non-empty company-specific text and a Yes answer; an empty text returns false, so
        /// completion is blocked rather than let through.
        /// </summary>
        private bool ShowFillMedicalDialog()
        {
            if (session.FillBatch.IsBatchManaged)
            {
                string text = CompanyCodeSpecificTextUtil.Instance.GetText(TextId.FillingMedical, true);

                if (!text.Equals(string.Empty))
                {
                    BabelDialogResult dialogResult = BabelContext.Dialog.Show(text, string.Empty, BabelMessageBoxButtons.YesNo);
                    switch (dialogResult)
                    {
                        case BabelDialogResult.Yes:
                            break;
                        default:
                            return false;                        
                    }
                }
                else
                {
                    return false;
                }
                
            }

            return true;
        }

        public void PalletizeClicked()
        {
            Navigate("fillPalletisingView");
        }
    }
}
