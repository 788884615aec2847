/*
 * Handles the palletising screen, where a pallet barcode is scanned or typed and the sorted
 * cylinders are then put onto that pallet. Perform must run first, because it stores the view and
 * wires the key and button handlers that the other methods rely on. OkClicked runs the
 * ContainerScanned workflow, validates the pallet and its cylinders, and may offer to break the
 * pallet. It then checks the pallet's capacity and runs CompleteSorting before stepping back in
 * the navigation history. A failed or aborted attempt usually ends in the parameterless
 * SetScanner, which leaves the screen ready for a new scan.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.DataAccess;
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.Action {

    /// <summary>
    /// SortPalletisingView-Action.
    /// </summary>
    class SortPalletisingAction : AContainerAction {

        /// <summary>
        /// The interface of the view.
        /// </summary>
        private ISortPalletisingView view;

        /// <summary>
        /// The call of the next action.
        /// </summary>
        /// <param name="nextView"></param>
        public override void Navigate(string nextView) {
            // Navigation goes to the shared navigator by view name; this class uses it for the
            // cylinder-scan view and the two master-data views.
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Action.
        /// </summary>
        /// <param name="view"> A object, has to be an SortPalletisingView-view object.</param>
        public override void Perform(IBabelView view) {
            // The cast gives null for a view that is not an ISortPalletisingView, and every later
            // use of the field would then throw.
            this.view = view as ISortPalletisingView;
            BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_PALLETIZE");
            // Escape and Enter are routed to CancelClicked and OkClicked, so the hardware Enter
            // key acts like the OK button.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            this.view.MessageLabelText = manager.GetString("DIALOG_PALLETIZE_CYLINDER");
            this.view.BarcodeLabelText = manager.GetString("PALLET_BARCODE");
            this.view.NoButtonText = manager.GetString("OK");
            this.view.NoButtonText = manager.GetString("NO");

            // Handlers are attached only while no OK handler exists, so calling Perform again on
            // the same view does not make one click run OkClicked twice.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.NoButtonClicked += new ButtonClicked(NoClicked);
            }

            // The scanner is enabled and the field is cleared before showing, so a barcode left
            // from an earlier visit is not reused.
            SetScanner(true);
            this.view.Barcode = string.Empty;
            this.view.Show();
            this.view.SetInputFocus();
        }

        /// <summary>
        /// A scan is handled exactly like typing the barcode and pressing OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode) {
            view.Barcode = barcode;
            OkClicked();
        }

        /// <summary>
        /// CLick to page OK.
        /// </summary>
        protected void OkClicked() {
            // Holds the child-validation failure, so the pallet's own errors are handled first and
            // the cylinder errors afterwards.
            IncompleteChildException childException = null;
            bool validPallet = true;
            try {

                ContainerScannedOperation conScannedOper = new ContainerScannedOperation();
                // The command is built from the current barcode with ContainerType.Pallet; an
                // empty, unknown or wrong-type barcode ends in one of the outer catch blocks.
                ICommand conScannedComm = new ContainerScanned(conScannedOper, view.Barcode, ContainerType.Pallet, string.Empty, true);
                IWorkflowController pallContrWorkflConr = BabelContext.WorkFlowControllerFactory.GetWorkflowController(conScannedComm);

                // The field is cleared before processing, so the entered value is gone whatever
                // the outcome.
                view.Barcode = string.Empty;
                pallContrWorkflConr.Process(false);

                // Reads session.ScannedPallet after the scan workflow has run.
                IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedPallet);
                try {
                    //Validate all cylinder and the pallet|container only
                    validator.Validate(Transactions.Palletisation);
                } catch (IncompleteChildException ex) {
                    // Incomplete cylinders do not abort the method; the exception is kept and its
                    // validators are processed below.
                    childException = ex;
                }

                try {
                    //Handle pallet|container validation
                    if (!validator.HasErrors || ErrorsHandled(this, validator.Errors, Transactions.None, session.ScannedPallet)) {
                        //Handle all child validations
                        if (childException != null && session.ScannedPallet.Cylinder.Count > 0) {
                            // validPallet is combined with AND after ErrorsHandled runs, so every
                            // failing cylinder still gets its errors shown, but one unhandled
                            // cylinder makes the whole pallet invalid.
                            foreach (CylinderValidator cylVal in childException.Validators) {
                                if (cylVal.HasErrors) {
                                    bool cylinderHandled = ErrorsHandled(this, cylVal.Errors, Transactions.Palletisation, cylVal.Container);
                                    validPallet = validPallet && cylinderHandled;
                                }
                            }
                        }

                        if (!validPallet) {
                            //user confirmed no error-message (invalid cylinder) -> break this method with error.
                            SetScanner();
                            return;
                        }
                    } else {
                        //user confirmed the error-message -> break this method with error.
                        SetScanner();
                        return;
                    }
                } catch (GotoMdmException) {
                    // Returns at once, without resetting the barcode field or the scanner.
                    return;
                }

                //set options for palletising-process
                int maxPallCylCount = Int32.Parse(session.ScannedPallet.MaxCylinderQuantity);

                //get cylinder to be palletized (that are already scanned and missing ones)
                List<Cylinder> cylToPall = (session.ScannedDeliverable as AGoodsMovement).GetCylinders2Palletise();
                

                //check if pallet can be unpacked
                if (session.ScannedPallet.Cylinder.Count > 0) {
                    // The question is asked only when the pallet already holds cylinders. A Yes
                    // breaks the pallet; a No keeps those cylinders, and they count in the
                    // capacity check below.
                    BabelDialogResult dialogResult = BabelContext.Dialog.Show(manager.GetString("DIALOG_BREAK_PALLET"), String.Empty, BabelMessageBoxButtons.YesNo);
                    if (dialogResult.Equals(BabelDialogResult.Yes)) {
                        //pallet can be unpacked, so that all reserved cylinder can be processed
                        BreakPalletOperation breakOper = new BreakPalletOperation();
                        conScannedComm = new BreakPallet(breakOper, session.ScannedPallet, false);
                        IWorkflowController breakPallCont = BabelContext.WorkFlowControllerFactory.GetWorkflowController(conScannedComm);
                        breakPallCont.Process(false);
                    }
                }

                //check quantity
                if (session.ScannedPallet.Cylinder.Count + cylToPall.Count > maxPallCylCount) {
                    // The message receives the maximum, the current count and the pending count;
                    // for example, a maximum of 10 with 4 on the pallet and 7 to palletise gives
                    // 11 > 10.
                    BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_PALLET_TO_SMALL"), maxPallCylCount.ToString(), session.ScannedPallet.Cylinder.Count.ToString(), cylToPall.Count.ToString()));
                    PalletDialogResult dialogResult = BabelContext.PalletDialog.Show((byte)PalletDialog.ShowFor.CreateLoadingList);
                    switch (dialogResult) {
                        // A failure while breaking the pallet is only logged, and the screen is
                        // reset either way.
                        case PalletDialogResult.BreakPallet: {
                                try {
                                    BreakPalletOperation breakOper = new BreakPalletOperation();
                                    conScannedComm = new BreakPallet(breakOper, session.ScannedPallet, false);
                                    IWorkflowController breakPallCont = BabelContext.WorkFlowControllerFactory.GetWorkflowController(conScannedComm);
                                    breakPallCont.Process(false);
                                } catch (Exception ex2) {
                                    log.Error("FillPalletisingAction - OkClicked", ex2);
                                }

                                SetScanner();
                                return;
                            }
                        case PalletDialogResult.GoPalletise: {
                                // The mark is set before navigating so the later view can come
                                // back here; the session gets a new Palletisation for the scanned
                                // pallet.
                                BabelContext.Navigator.SetMark();
                                session.Palletisation = new Palletisation(session.ScannedPallet);
                                Navigate("palletScanCylindersView");
                                return;
                            }
                        // Any other choice returns without resetting the barcode field or the
                        // scanner.
                        default: {
                                return;
                            }
                    }
                }

                try {
                    // Cylinders already on the pallet are appended, so CompleteSorting receives
                    // the full contents; for example, 3 on the pallet plus 5 pending gives 8.
                    foreach (Cylinder cyl in session.ScannedPallet.Cylinder) {
                        cylToPall.Add(cyl);
                    }
                    CompleteSortingOperation compSortOper = new CompleteSortingOperation();
                    conScannedComm = new CompleteSorting(compSortOper, session.ScannedDeliverable as IGoodsMovement, session.ScannedPallet, cylToPall);
                    IWorkflowController sortPallCont = BabelContext.WorkFlowControllerFactory.GetWorkflowController(conScannedComm);
                    sortPallCont.Process(false);
                } catch (ContainerLockedException) {
                    SetScanner();
                    return;
                } catch (PalletisationFailedException) {
                    SetScanner();
                    return;
                } catch {
                    throw;
                }

                //All validations passed without problem, so we go back directly
                BabelContext.Navigator.HistoryStepBack();
            } catch (LegacyMappingException) {
                SetScanner();
            } catch (WasConnectionErrorException) {
                SetScanner();
            } catch (WrongContainerTypeException wctEx) {
                BabelContext.Dialog.Show(String.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), wctEx.TypeOfContainer, manager.GetString("PALLET")));
                SetScanner();
            } catch (EmptyBarcodeException) {
                // On an empty barcode, users allowed master-data maintenance go to the container
                // search with Pallet preselected; other users just get the field reset.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)) {
                    BabelContext.Navigator.SetMark();
                    session.SelectedContainerType = ContainerType.Pallet;
                    Navigate("mdmSearchContainerView");
                } else {
                    SetScanner();
                }
            } catch (Exception ex) {
                // An unknown pallet is caught through the general handler; users with master-data
                // rights are sent to the search-or-maintain decision view.
                if (ex is NoContainerFoundException) {
                    if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)) {
                        BabelContext.Navigator.SetMark();
                        session.SelectedContainerType = ContainerType.Pallet;
                        Navigate("mdmDecideSearchOrMdmView");
                    } else {
                        SetScanner();
                    }
                } else {
                    // Any other exception is logged and the screen is reset; it is not rethrown.
                    log.Error("FillPalletisingAction - OkClicked", ex);
                    SetScanner();
                }
            }
        }

        /// <summary>
        /// Click to page No.
        /// </summary>
        protected void NoClicked() {
            // No leaves the screen through the history without processing the barcode.
            BabelContext.Navigator.HistoryStepBack();
        }

        /// <summary>
        /// Clears the field, restores focus and re-enables the scanner, in that order, after each
        /// failed or aborted attempt.
        /// </summary>
        protected void SetScanner() {
            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }
    }
}
