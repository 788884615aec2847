/*
 * Lets the user scan or type a pallet barcode and loads the pallet through the workflow. It then
 * validates the pallet for palletisation and, if the pallet and its cylinders pass, starts a
 * Palletisation and opens the cylinder scan view. Perform wires the view buttons and the shared
 * navigator's Enter and Escape keys, and both Enter and a hardware scan lead into OkClicked.
 * Failures reset the input through SetScanner so the user can try again.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
    public class PalletScanPalletAction : AContainerAction
    {
        IPalletScanPalletView view;

        #region IAction Members

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            requiresTasksOnInitialization = true;
            this.view = view as IPalletScanPalletView;
            SetScanner();
            BabelContext.Navigator.ActionText = manager.GetString("ENTER_PALLET");

            // The view instance is reused across visits, so handlers are subscribed only while
            // OkClicked has no subscriber; otherwise each Perform would add another pair and one
            // click would process the barcode several times.
            if (this.view.OkClicked == null)
            {
                this.view.OkClicked += new ButtonClicked(EnterClicked);
                this.view.CancelClicked += new ButtonClicked(CancelClicked);
            }
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            // The navigator is shared between actions, so its Enter and Escape handlers are
            // reassigned on every Perform rather than guarded like the view events.
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(EnterClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            this.view.Show();
        }
        #endregion

        #region abstract methods implementation

        protected override void TasksOnInitialization()
        {
            session.UnlockAll();
        }

        /// <summary>
        /// The typed path takes the barcode from the text box, whereas BarcodeScanned receives it
        /// from the scanner; both end in OkClicked.
        /// </summary>
        protected void EnterClicked()
        {
            OkClicked(view.Barcode);
        }

        protected override void BarcodeScanned(String barcode)
        {
            OkClicked(barcode);
        }

        protected void OkClicked(String barcode)
        {
            // The command asks the workflow for a container of type Pallet; each catch below
            // returns, so the validation further down runs only when Process completed without an
            // exception.
            try
            {
                ContainerScannedOperation containerOp = new ContainerScannedOperation();
                ICommand command = new ContainerScanned(containerOp, barcode, ContainerType.Pallet, "X", true);
                IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflowController.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                // An empty barcode opens the master data container search, preset to pallets, but
                // only for users allowed the MasterdataMaintenance transaction; other users just
                // get the input reset.
                if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance))
                {
                    session.SelectedContainerType = ContainerType.Pallet;
                    Navigate("mdmSearchContainerView");
                }
                else
                {
                    SetScanner();
                }
                return;
            }
            catch (NoContainerFoundException)
            {
                // When HandleNoContainerFound returns false it did not take over the flow, so the
                // input is reset here.
                if (!HandleNoContainerFound(barcode))
                {
                    SetScanner();
                }
                return;
            }
            catch (WrongContainerTypeException e)
            {
                BabelContext.Dialog.Show(String.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), e.TypeOfContainer, manager.GetString("PALLET")));
                SetScanner();
                return;
            }
            catch (ContainerLockedException)
            {
                SetScanner();
                return;
            }
            catch (LegacyMappingException)
            {
                // already handled
                SetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
                SetScanner();
                return;
            }
            catch (Exception e)
            {
                BabelContext.Dialog.Show(String.Format("unexpected excepion occurs: {0}", e.Message));
                SetScanner();
                return;
            }
            // Reads the pallet the session now holds as scanned; if it is null nothing further
            // happens and the input is not reset.
            IContainer pallet = session.ScannedPallet;

            if (pallet != null)
            {
                IValidator validator = ValidatorFactory.Instance.GetValidator(pallet);

                // An IncompleteChildException is kept instead of aborting, so the pallet-level
                // errors are handled first and the per-cylinder validators it carries are handled
                // afterwards.
                IncompleteChildException incompleteChildException = null;
                var cylindersOk = true;
                try
                {
                    validator.Validate(Transaction.Transactions.Palletisation);
                }
                catch (IncompleteChildException p)
                {
                    incompleteChildException = p;
                }
                catch (Exception ex)
                {
                    BabelContext.Dialog.Show(String.Format("unexpected excepion occurs: {0}", ex.Message));
                    SetScanner();
                    return;
                }
                {
                    // A GotoMdmException raised while errors are handled is swallowed without
                    // resetting the scanner or navigating.
                    try
                    {
                        // ErrorsHandled decides whether the pallet may continue despite its
                        // errors; a false result resets the input here without looking at the
                        // cylinders.
                        if (!validator.HasErrors || ErrorsHandled(this, validator.Errors, Transaction.Transactions.Palletisation, pallet))
                        {
                            if (incompleteChildException != null && session.ScannedPallet.Cylinder.Count > 0)
                            {
                                // Example with three cylinders where only the second one's errors
                                // are not handled: cylindersOk turns false at the second and stays
                                // false, the third is still handled, and the scan ends in a reset
                                // instead of palletisation.
                                foreach (CylinderValidator cylVal in incompleteChildException.Validators)
                                {
                                    if (cylVal.HasErrors)
                                    {
                                        var cylOk = ErrorsHandled(this, cylVal.Errors, Transaction.Transactions.Palletisation, cylVal.Container);
                                        // Once one cylinder fails, cylindersOk stays false, but the
                                        // remaining cylinders are still shown to the user.
                                        cylindersOk = (cylindersOk ? cylOk : false);
                                    }
                                }
                            }
                            if (cylindersOk)
                            {
                                // The storage location check only shows a warning; palletisation
                                // starts whatever it finds.
                                StorageLocationCheck(session.ScannedPallet);
                                session.Palletisation = new Palletisation(session.ScannedPallet);
                                Navigate("palletScanCylindersView");
                            }
                            else
                            {
                                SetScanner();
                            }
                        }
                        else
                        {
                            SetScanner();
                        }
                    }
                    catch (GotoMdmException)
                    {
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Re-enables the scanner through the base overload, then clears the barcode box and
        /// returns focus to it for the next attempt.
        /// </summary>
        protected void SetScanner()
        {
            SetScanner(true);
            view.Barcode = string.Empty;
            view.SetInputFocus();
        }

        public override bool HandleNoContainerFound(string barcode)
        {
            // Presets pallet as the selected container type so the base handling, and anything it
            // starts, sees the expected kind of container.
            session.SelectedContainerType = ContainerType.Pallet;
            return base.HandleNoContainerFound(barcode);
        }

        private void StorageLocationCheck(Pallet pallet)
        {
            // Runs only when the user has the ALERT_PALLET_STLOC_MISMATCH parameter active.
            if (session.User.ParameterActive("ALERT_PALLET_STLOC_MISMATCH"))
            {
                // Maps barcode to storage location for every cylinder stored somewhere other than
                // the pallet; Add throws if two cylinders share a barcode. Example: a pallet in L1
                // with cylinders in L1, L2 and L3 lists the L2 and L3 cylinders in a single
                // warning.
                Dictionary<string, string> containerLocations = new Dictionary<string, string>();
                foreach (Cylinder c in pallet.Cylinder)
                {
                    if (!c.StorageLoc.Equals(pallet.StorageLoc))
                    {
                        containerLocations.Add(c.Barcode, c.StorageLoc);
                    }
                }
                if (containerLocations.Count > 0)
                    BabelContext.Dialog.Show(String.Format(manager.GetString("WARNING_PALLETIZATION_STLOC"), pallet.StorageLocText, pallet.Barcode, StringUtil.CreateBarcodeDictionaryList(containerLocations)));
            }
        }
    }
}
