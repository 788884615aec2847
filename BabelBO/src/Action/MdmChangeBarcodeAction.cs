/*
 * Drives a screen where the user enters or scans a new barcode for a container, with an optional
 * RFID tag and temporary barcode, and then applies it according to the session's current
 * transaction. Perform clears and labels the view, wires the button, Enter and Escape handlers and
 * shows it. A scan arrives through BarcodeScanned, which fills the focused field and then runs
 * ContinueClicked just like a button press. ContinueClicked checks the input, writes any RFID
 * through a workflow command, and then branches per transaction: it either navigates, runs a
 * ChangeBarcode workflow, or validates master data before storing the formatted barcode and
 * stepping back.
 */
namespace Vallalor.Babel.Action
{
    using System;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Validating.Validators;
    using Vallalor.Babel.Validating.Validators.Exceptions;
    using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Validating;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.View.MasterData;

    /// <summary>
    /// Action for change barcode
    /// </summary>
    public class MdmChangeBarcodeAction : AContainerAction
    {
        /// <summary>
        /// Set only in Perform and read by every handler, so BarcodeScanned and ContinueClicked
        /// rely on Perform having run first with an IMdmChangeBarcodeView.
        /// </summary>
        private IMdmChangeBarcodeView view;

        /// <summary>
        /// Opens the named view through the navigator; used by the analysis and testing branches of
        /// ContinueClicked.
        /// </summary>
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // The as cast gives null for any other view type, so Perform expects the
            // change-barcode view.
            this.view = view as IMdmChangeBarcodeView;
            this.SetScanner();

            // All three inputs are cleared, so each call of Perform starts with empty fields.
            this.view.Barcode = string.Empty;
            this.view.TempBarcode = string.Empty;
            this.view.Rfid = string.Empty;
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("BARCODE_CHANGE");

            // A temporary barcode is offered only outside analysis, testing and container
            // services.
            this.view.TempBarcodeVisible = !this.session.Transaction.Transaction.Equals(Transactions.Analysis) && !this.session.Transaction.Transaction.Equals(Transactions.Testing) && !this.session.Transaction.Transaction.Equals(Transactions.ContainerServices);
            // Both checkboxes start unchecked, so the mandatory-value check in ContinueClicked
            // stays inactive until the user ticks one.
            this.view.TempBarcodeChecked = false;
            this.view.RfidVisible = true;
            this.view.RfidChecked = false;
            this.view.ScanBarcodeLabelText = manager.GetString("SCAN_CONTAINER");
            this.view.TempBarcodeCheckBoxText = manager.GetString("TEMPORARY_BARCODE");
            this.view.RfidCheckBoxText = manager.GetString("RFID");
            this.view.ContinueButtonText = manager.GetString("PROCEED");
            this.view.CancelButtonText = manager.GetString("END");

            if (this.view.ContinueButtonClicked == null)
            {
                // Only subscribe when nothing is attached yet, so each click runs ContinueClicked
                // once even after Perform is called again.
                this.view.ContinueButtonClicked += new ButtonClicked(this.ContinueClicked);
                this.view.CancelButtonClicked += new ButtonClicked(this.CancelClicked);
            }

            // Enter and Escape are routed to the same handlers as the buttons, replacing whatever
            // handlers the navigator held before.
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.ContinueClicked);
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);

            // Focus is placed before Show, so the first scan lands in the field chosen by
            // SetInputFocus.
            this.view.SetInputFocus();

            this.view.Show();
        }
        #region Virtual Implementation

        /// <summary>
        /// Focus decides the target field: RFID first, then the temporary barcode, and otherwise
        /// the main barcode.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            if (this.view.RfidFocused)
            {
                this.view.Rfid = barcode;
            }
            else if (this.view.TempBarcodeFocused)
            {
                this.view.TempBarcode = barcode;
            }
            else
            {
                this.view.Barcode = barcode;
            }
            // A scan submits immediately, into whichever field currently has focus.
            this.ContinueClicked();
        }
           
        #endregion

        protected void ContinueClicked()
        {
            // Upper-cased and trimmed copies are what later steps use, so " ab12 " becomes "AB12".
            // The check below still reads the raw view text, so a whitespace-only barcode passes
            // it and is then rejected as empty.
            string barcode = this.view.Barcode.ToUpper().Trim();
            string tempBarcode = this.view.TempBarcode.ToUpper().Trim();

            // Missing RFID or temporary barcode values only block input once a barcode is present;
            // the wait for the next scan is silent.
            if (!this.view.Barcode.Equals(string.Empty))
            {
                // check mandatory data
                if ((this.view.RfidChecked && this.view.Rfid.Equals(string.Empty))
                    || (this.view.TempBarcodeChecked && this.view.TempBarcode.Equals(string.Empty)))
                {
                    // Returns without a dialog, putting focus back so the missing RFID or
                    // temporary barcode can be scanned next.
                    this.view.SetInputFocus();
                    this.SetScanner();
                    return;
                }
            }

            // check barcode empty
            if (barcode.Equals(string.Empty) == true)
            {
                // Fires for an empty or whitespace-only barcode; only the barcode field is
                // cleared, and the RFID and temporary values are kept.
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("WRONG_BARCODE_FORMAT"));
                this.view.Barcode = string.Empty;
                this.SetScanner();
                return;
            }

            // set rfid
            if (!this.view.Rfid.Equals(string.Empty))
            {
                // The RFID is written before any barcode change, so if this step aborts or fails
                // the method returns and no barcode change or navigation happens.
                try
                {
                    SetRfidTagOperation setRfid = new SetRfidTagOperation();
                    // In testing the RFID is written to the test container; in all other cases it
                    // goes to the scanned container.
                    SetRfidTag setRfidCmd = new SetRfidTag(setRfid, this.session.Transaction.Transaction.Equals(Transactions.Testing) ? this.session.Testing.Container.ContainerId : this.session.ScannedContainer.ContainerId, this.view.Rfid);
                    IWorkflowController setRfidWorkflowController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(setRfidCmd);
                    setRfidWorkflowController.Process(false);
                }
                catch (ActionAbortedException)
                {
                    this.SetScanner();                    
                    return;
                }
                catch (Exception ex)
                {
                    // The failure is only logged here, and the screen stays open for another try.
                    AbstractAction.log.Error("MdmChangeBarcodeAction - ContinueClicked", ex);
                    this.SetScanner();
                    return;
                }
            }

            switch (this.session.Transaction.Transaction)
            {
                case Transactions.Analysis:
                        // In analysis the entered barcode is not sent anywhere by this method;
                        // only the RFID step above may have run.
                        this.Navigate("analysisIndividualMainView");
                    break;
                case Transactions.Testing:
                    try
                    {
                        ChangeBarcodeOperation operation1 = new ChangeBarcodeOperation();
                        // Testing changes the barcode on the test container held in the session,
                        // not on the scanned container.
                        ChangeBarcode cmd1 = new ChangeBarcode(operation1, this.session.Testing.Container, barcode);
                        IWorkflowController workflowController1 = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd1);
                        workflowController1.Process(false);
                    }
                    catch (BarcodeChangeFailedException)
                    {
                        // A failed barcode change ends this branch without completing the test;
                        // other exceptions are logged and testing still proceeds.
                        break;
                    }
                    catch (Exception exception)
                    {
                        log.Error("MdmChangeBarcodeAction - ContinueClicked", exception);
                    }

                    // Only when CompleteTesting returns true is the container collected and the
                    // test list opened; otherwise the screen stays as it is.
                    if (this.session.CompleteTesting(this.session.Testing))
                    {
                        this.session.Testing.CollectContainer();
                        this.Navigate("testContainerListView");    
                    }
                    break;
                    case Transactions.ContainerServices:
                        try
                        {
                            // As in testing, a BarcodeChangeFailedException leaves the screen
                            // without navigating, while other exceptions are logged and navigation
                            // still follows.
                            ChangeBarcodeOperation operation2 = new ChangeBarcodeOperation();
                            ChangeBarcode cmd2 = new ChangeBarcode(operation2, this.session.ScannedContainer, barcode);
                            IWorkflowController workflowController2 = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd2);
                            workflowController2.Process(false);
                        }
                        catch (BarcodeChangeFailedException)
                        {
                            break;
                        }
                        catch (Exception exception)
                        {
                            log.Error("MdmChangeBarcodeAction - ContinueClicked", exception);
                        }

                        // Returns to the last navigation mark when one exists; otherwise it goes
                        // back one history step.
                        if (BabelAppContext.BabelContext.Navigator.HasReturnMark())
                        {
                            BabelAppContext.BabelContext.Navigator.BackToLastMark();
                        }
                        else
                        {
                            BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                        }
                        break;
                
                // Covers every other transaction and validates the scanned container before the
                // barcode is stored.
                default:
                    if (this.session.ScannedContainer != null)
                    {
                        string tempBarcodeFlag = this.session.ScannedContainer.CheckResult.TempBarcodeFlag;
                        //The following line ensures, that no TempBarcodeLabel is printed accidentially if the transaction is changed to Containersettings
                        this.session.ScannedContainer.CheckResult.TempBarcodeFlag = String.Empty;
                        IValidator validator = ValidatorFactory.Instance.GetValidator(this.session.ScannedContainer);//This validator is used to check for masterdatafabric-errors only
                        try
                        {
                            // An IncompleteChildException is swallowed, so any errors collected so
                            // far are still evaluated through HasErrors below.
                            validator.Validate(Transactions.MasterdataMaintenance);
                        }
                        catch (IncompleteChildException)
                        {
                        }
                        // Restores the saved flag after validation, whether or not the validator
                        // threw, so the container keeps its original value.
                        this.session.ScannedContainer.CheckResult.TempBarcodeFlag = tempBarcodeFlag;

                        if (validator.HasErrors)
                        {
                            try
                            {
                                // Errors are handled with the scanned deliverable as context, or
                                // with this action when there is none. A false result, a
                                // GotoMdmException or any other exception each stop here with the
                                // scanner reset and no barcode stored.
                                if (!this.ErrorsHandled((this.session.ScannedDeliverable == null) ? (object)this : this.session.ScannedDeliverable, validator.Errors, Transactions.MasterdataMaintenance, this.session.ScannedContainer))
                                {
                                    this.SetScanner();
                                    break;
                                }
                            }
                            catch (GotoMdmException)
                            {
                                this.SetScanner();
                                break;
                            }
                            catch
                            {
                                this.SetScanner();
                                break;
                            }
                        }
                    }

                    // The temporary barcode is mapped to the container history only when it
                    // differs from both the new and the current barcode.
                    if (this.session.ScannedContainer != null && !tempBarcode.Equals(string.Empty) && !tempBarcode.Equals(barcode) && !tempBarcode.Equals(this.session.ScannedContainer.Barcode))
                    {
                        try
                        {
                            MapContainerHistoryOperation operation2 = new MapContainerHistoryOperation();
                            // For example, with temporary "T1", new "B2" and current "B1" the
                            // mapping runs; with temporary "B2" it is skipped.
                            MapContainerHistory cmd2 = new MapContainerHistory(operation2, this.session.ScannedContainer.ContainerId, tempBarcode);
                            IWorkflowController workflowController2 = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd2);
                            workflowController2.Process(false);
                        }
                        catch (ActionAbortedException)
                        {
                            this.SetScanner();                    
                            // A failed mapping returns before session.Barcode is set, so the
                            // screen does not step back.
                            return;
                        }
                        catch (Exception ex)
                        {
                            AbstractAction.log.Error("MdmChangeBarcodeAction - ContinueClicked", ex);
                            this.SetScanner();
                            return;
                        }
                    }
                    
                    // The formatted new barcode is stored in the session before stepping back to
                    // the previous view.
                    this.session.Barcode = this.session.BarcodeFormatter.GetFormattedBarcode(barcode);
                    // The previous view reads the new barcode from the session after this step
                    // back.
                    BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                    break;
            }
        }

        /// <summary>
        /// A shorthand for SetScanner(true), called before most early returns in ContinueClicked.
        /// The two failed-barcode-change breaks are the exceptions and do not call it.
        /// </summary>
        private void SetScanner()
        {
            this.SetScanner(true);
        }
    }
}
