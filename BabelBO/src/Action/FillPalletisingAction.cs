/*
 * Puts the unpalletised cylinders of the session's fill batch onto a scanned pallet, then closes
 * the batch. Perform leaves at once when nothing is left to palletise; otherwise it wires Enter,
 * Escape and the view's buttons to OkClicked, CancelClicked and NoClicked. OkClicked runs the
 * ContainerScanned workflow on the barcode and then works on session.ScannedPallet: it checks
 * reuse, validation, storage location and capacity before adding the cylinders. Both OK and No end
 * in Navigate(), which either steps back, asks for a batch number or runs CompleteFilling.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.Validating;

namespace Vallalor.Babel.Action
{
    public class FillPalletisingAction : AContainerAction
    {
        private IFillPalletisingView view;

        /// <summary>
        /// Call opens the named view forward in the navigator; Navigate() below also uses
        /// HistoryStepBack to return instead.
        /// </summary>
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IFillPalletisingView;
            // With no cylinders left to place, the screen is skipped and the user goes straight
            // back.
            if (session.FillBatch.UnpalletizedCylinder.Count == 0)
            {
                BabelContext.Navigator.HistoryStepBack();
                return;
            }

            BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_PALLETIZE");
            BabelContext.Navigator.EscapeHandler = CancelClicked;
            BabelContext.Navigator.EnterHandler = OkClicked;

            this.view.MessageLabelText = manager.GetString("DIALOG_PALLETIZE_CYLINDER");
            this.view.BarcodeLabelText = manager.GetString("PALLET_BARCODE");
            this.view.NoButtonText = manager.GetString("OK");
            this.view.NoButtonText = manager.GetString("NO");

            // Handlers are attached only while OkButtonClicked is still null, so calling Perform
            // again does not subscribe them twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.NoButtonClicked += NoClicked;
            }

            this.view.Barcode = string.Empty;
            this.view.SetInputFocus();
            SetScanner(true);
            this.view.Show();
        }

        protected override void BarcodeScanned(string barcode)
        {
            // A scan behaves like typing the barcode and pressing OK.
            view.Barcode = barcode;
            OkClicked();
        }

        protected void OkClicked()
        {
            try
            {
                ContainerScannedOperation cso = new ContainerScannedOperation();
                ICommand command = new ContainerScanned(cso, view.Barcode,
                                        ContainerType.Pallet, string.Empty, true);
                IWorkflowController workflow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                // The field is cleared once the command holds the barcode, before processing, so
                // the next scan starts empty.
                view.Barcode = string.Empty;
                workflow.Process(false);

            }
            catch (LegacyMappingException)
            { SetScanner(true); view.SetInputFocus(); return; }
            catch (WasConnectionErrorException)
            { SetScanner(true); view.SetInputFocus(); return; }
            catch (WrongContainerTypeException exception)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), exception.TypeOfContainer, manager.GetString("PALLET")));
                SetScanner(true);
                view.SetInputFocus();
                return;
            }
            catch (EmptyBarcodeException)
            {
                // An empty barcode sends users with master data rights to the container search,
                // marked for return with the container type preset to Pallet; others simply scan
                // again.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    BabelContext.Navigator.SetMark();
                    session.SelectedContainerType = ContainerType.Pallet;
                    Navigate("mdmSearchContainerView");
                }
                else
                {
                    SetScanner(true);
                    view.SetInputFocus();
                }
                return;
            }
            catch (Exception exception)
            {
                // An unknown pallet goes to the search-or-maintain choice for users with master
                // data rights. Any other error is only logged, and the scanner is re-armed.
                if (exception is NoContainerFoundException)
                {
                    if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                    {
                        BabelContext.Navigator.SetMark();
                        session.SelectedContainerType = ContainerType.Pallet;
                        Navigate("mdmDecideSearchOrMdmView");
                    }
                    else
                    {
                        SetScanner(true);
                        view.SetInputFocus();
                    }
                    return;
                }
                else
                {
                    log.Error("FillPalletisingAction - OkClicked", exception);
                }
                SetScanner(true);
                view.SetInputFocus();
                return;
            }

            // A pallet that the fill batch already uses is rejected, and the user must scan
            // another.
            if (session.FillBatch.PalletAlreadyInUse(session.ScannedPallet) == true)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_PALLET_ALREADY_USED"), session.ScannedPallet.Barcode), session.ScannedPallet.Barcode);
                SetScanner();
                return;
            }
            IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedPallet);
            // An IncompleteChildException is held instead of thrown, so the pallet's own errors
            // are handled first and the cylinders' errors afterwards.
            IncompleteChildException ice = null;
            bool isValid = true;
            try
            {
                validator.Validate(Transactions.Palletisation);
            }
            catch (IncompleteChildException exception)
            {
                ice = exception;
            }

            try
            {
                // ErrorsHandled is called only when the pallet validator reports errors; if it
                // returns false, the user must scan again.
                if (validator.HasErrors == false || ErrorsHandled(this, validator.Errors, Transactions.Palletisation, session.ScannedPallet))
                {
                    if (ice != null)
                    {
                        if (session.ScannedPallet.Cylinder.Count > 0)
                        {
                            // Each validator carried by the exception is cast to
                            // CylinderValidator, and its own container is passed to ErrorsHandled.
                            foreach (CylinderValidator cylinderValidator in ice.Validators)
                            {
                                if (cylinderValidator.HasErrors)
                                {
                                    bool valid = ErrorsHandled(this, cylinderValidator.Errors, Transactions.Palletisation, cylinderValidator.Container);
                                    // Once false, isValid stays false. ErrorsHandled still runs
                                    // first, so every cylinder with errors is offered even after
                                    // one fails.
                                    isValid = (isValid == false) ? false : valid;
                                }
                            }
                        }
                    }
                    if (isValid == false)
                    {
                        SetScanner(true);
                        view.SetInputFocus();
                        return;
                    }
                }
                else
                {
                    SetScanner(true);
                    view.SetInputFocus();
                    return;
                }
            }
            catch (GotoMdmException)
            {
                return;
            }

            // The pallet's capacity comes as a string and is parsed to an int here.
            int palletHoldingQuantity = int.Parse(session.ScannedPallet.MaxCylinderQuantity);

            // The pallet must sit in the fill batch's storage location. On a mismatch, both
            // locations are shown and the pallet is passed to UnlockContainer before the scanner
            // is re-armed.
            if (session.ScannedPallet.StorageLoc != session.FillBatch.StorageLocation.Number)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"),
                    session.ScannedPallet.Barcode, session.ScannedPallet.StorageLocText) + " " + string.Format(manager.GetString("REQUESTED_IS"),
                    session.FillBatch.StorageLocation.Number));
               
                session.UnlockContainer(session.ScannedPallet);
                SetScanner();
                return;
            }

            BabelDialogResult result;
            // A pallet that already holds cylinders may be broken first. The count read below is
            // whatever is left after that.
            if (session.ScannedPallet.Cylinder.Count > 0)
            {
                result = BabelContext.Dialog.Show(manager.GetString("DIALOG_BREAK_PALLET"),
                    string.Empty,
                    BabelMessageBoxButtons.YesNo);
                if (result.Equals(BabelDialogResult.Yes))
                {
                    BreakPalletOperation breakOperation = new BreakPalletOperation();
                    ICommand command = new BreakPallet(breakOperation, session.ScannedPallet, false);
                    IWorkflowController workflows = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    workflows.Process(false);
                }
            }

            // Free room minus cylinders to add. For example, capacity 12 with 4 on the pallet
            // gives 8; with 10 waiting, diff is -2 and the pallet is too small.
            int possibleQuantity = palletHoldingQuantity - session.ScannedPallet.Cylinder.Count;
            List<IBatchable> additionalCylinders = session.FillBatch.UnpalletizedCylinder;

            int diff = possibleQuantity - additionalCylinders.Count;

            if (diff < 0)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_PALLET_TO_SMALL"),
                    palletHoldingQuantity.ToString(),
                    session.ScannedPallet.Cylinder.Count.ToString(),
                    additionalCylinders.Count.ToString()));

                // The pallet dialog's choices decide between breaking the pallet, manual
                // palletisation and cancelling.
                PalletDialogResult palletResult = BabelContext.PalletDialog.Show((byte)PalletDialog.ShowFor.CreateLoadingList);
                // BreakPallet breaks the pallet, logs any failure and waits for another scan.
                // GoPalletise starts a Palletisation on this pallet and switches to scanning
                // cylinders one by one. Any other result returns with the scanner left as it is.
                switch (palletResult)
                {
                    case Vallalor.Babel.Dialog.PalletDialogResult.BreakPallet:
                        try
                        {
                            BreakPalletOperation breakPallet = new BreakPalletOperation();
                            ICommand command = new BreakPallet(breakPallet, session.ScannedPallet, false);
                            IWorkflowController workflow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                            workflow.Process(false);
                        }
                        catch (Exception exception)
                        {
                            log.Error("FillPalletisingAction - OkClicked", exception);
                        }
                        SetScanner();
                        return;
                    case Vallalor.Babel.Dialog.PalletDialogResult.GoPalletise:
                        BabelContext.Navigator.SetMark();
                        session.Palletisation = new Palletisation(session.ScannedPallet);
                        Navigate("palletScanCylindersView");
                        return;
                    default:
                        // do nothing
                        return;
                }
            }

            // Each IBatchable is cast to Cylinder as it is added.
            foreach (Cylinder cylinder in additionalCylinders)
            {
                session.ScannedPallet.Cylinder.Add(cylinder);                
            }

            Navigate();
        }

        protected void NoClicked()
        {
            // No skips palletising: the scanner is switched off and the batch goes on to
            // completion.
            SetScanner(false);
            Navigate();
        }

        public void Navigate()
        {
            // An unfinished batch returns to the previous screen.
            if (session.FillBatch.IsCompleted == false)
            {
                BabelContext.Navigator.HistoryStepBack();
                return;
            }
            // Batch-managed or split-validated batches need a batch number before completion, so
            // that view takes over.
            if (session.FillBatch.IsBatchManagedOrSplitValidation)
            {
                Navigate("fillEnterBatchNumberView");
                return;
            }
            try
            {
                CompleteFillingOperation completeFilling = new CompleteFillingOperation();
                ICommand command = new CompleteFilling(completeFilling, session.FillBatch);
                IWorkflowController workflow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflow.Process(false);
                // FillBatch is cleared only after CompleteFilling has run without throwing.
                session.FillBatch = null;
                Navigate("fillInputStationProductView");
            }
            catch (ActionAbortedException)
            {
                // On abort this screen is reopened, and the batch is kept in the session.
                BabelContext.Dialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                Navigate("fillPalletisingView");
            }
        }

        /// <summary>
        /// Re-arms the scanner and puts focus back on the barcode field after a rejected scan.
        /// </summary>
        private void SetScanner()
        {
            SetScanner(true);
            view.SetInputFocus();
        }
    }
}
