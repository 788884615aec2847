/*
 * Handles the scan or entry of a pallet barcode when loading full cylinders onto a pallet for a
 * purchase order. Perform sets up the view, the navigator's key handlers and the scanner. A scan
 * or the OK button then runs OkClicked. OkClicked resolves and validates the pallet through
 * workflow commands and checks its capacity. It then either completes the palletisation and steps
 * back in the history, or branches to other views. Every failure path clears the barcode and
 * re-arms the scanner through SetScanner, except those that navigate away.
 */
using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Beladen der Voll-Paletten im Toll-Szenario
    /// </summary>
	public class TollPalletisingAction : AContainerAction
	{
        /// <summary>
        /// The view passed to Perform, kept so the button, key and scan handlers can read and reset
        /// the barcode field.
        /// </summary>
        private ITollPalletisingView view;

        /// <summary>
        /// Sprungmarkenfunktion
        /// Navigiert zur angegebenen Sicht mit 
        /// oder wenn die aufgerufene Sicht angegeben wird
        /// wird im Sicht-Stapel auf die angegebene Sicht abgefahren
        /// </summary>
        /// <param name="nextView"></param>
		public override void Navigate(string nextView)
		{
			// Delegates to the navigator's Call with the given view name; OkClicked uses this for
			// every branch that leaves this screen.
			BabelContext.Navigator.Call(nextView);
		}

        /// <summary>
        /// Initialisiert die View mit den Werten aus dem Repository
        /// </summary>
        /// <param name="view">Die anzuzeigende Sicht</param>
		public override void Perform(IBabelView view)
		{
			// Perform must be given an ITollPalletisingView, because every later step here and in
			// the handlers uses the cast result.
			this.view = view as ITollPalletisingView;
            
            BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_PALLETIZE");
            // Escape and Enter are routed to the same handlers as the on-screen buttons, so
            // pressing Enter runs the full OkClicked path.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);  
            
            // View-Values
            this.view.MessageLabelText = manager.GetString("DIALOG_PALLETIZE_CYLINDER");
            this.view.BarcodeLabelText = manager.GetString("PALLET_BARCODE");
            // The OK text goes to the OK button, "NO" to the No button.
            this.view.OkButtonText = manager.GetString("OK");
            this.view.NoButtonText = manager.GetString("NO");


            // Handlers are attached only while none is registered, so calling Perform again for
            // the same view does not subscribe them a second time and run OkClicked twice per
            // click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.NoButtonClicked += new ButtonClicked(NoClicked);
            }

            SetScanner(true);

            // The barcode field starts empty, because OkClicked reads whatever is in it.
            this.view.Barcode = string.Empty;

            this.view.Show();
            this.view.SetInputFocus();
		}

        /// <summary>
        /// Dispatch of scanned barcode.
        /// </summary>
        /// <param name="barcode">Scanned barcode.</param>
        protected override void BarcodeScanned(string barcode)
        {
            // The scanned value is written into the view first, because OkClicked takes the
            // barcode from the view rather than from a parameter.
            view.Barcode = barcode;
            OkClicked();
        }

        /// <summary>
        /// Verarbeitet den gescannten Paletten-Barcode: validiert die Palette samt Fuellmitteln,
        /// prüft, ob die zu verladenden Fuellmittel auf die Palette passen,
        /// und schließt die Palettierung im Toll-Szenario ab.
        /// </summary>
        protected void OkClicked()
        {
            // A child-validation failure is held here so the pallet's own errors are handled
            // first. incompleteOk stays true only if every failing child's errors are handled.
            IncompleteChildException incompleteChildException = null;
            bool incompleteOk = true;

            try
            {
                ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
                // The command asks for a pallet with this barcode. A wrong type, an empty barcode
                // or an unknown container surfaces as one of the exceptions caught at the end of
                // the method.
                ICommand containerScannedCommand = new ContainerScanned(containerScannedOperation, view.Barcode, ContainerType.Pallet, string.Empty, true);
                IWorkflowController containerScannedWorkflowController = 
                    BabelContext.WorkFlowControllerFactory.GetWorkflowController(containerScannedCommand);
                // The field is cleared before Process, so it is empty whatever the outcome; later
                // failures only need to refocus it.
                view.Barcode = string.Empty;
                containerScannedWorkflowController.Process();

                // container could be validated - validation is external in this case!
                // => only thing that remaines is to call the validator for the container and all of its children!
                IValidator validator = Validating.ValidatorFactory.Instance.GetValidator(session.ScannedPallet);
                try
                {
                    // Validation of the pallet and its children can throw
                    // IncompleteChildException. It is caught rather than aborting, and its
                    // per-child validators are worked through below.
                    validator.Validate(Transactions.Palletisation);
                }
                catch (IncompleteChildException ex)
                {
                    incompleteChildException = ex;
                }

                try
                {
                    // The pallet's own errors go to ErrorsHandled with Transactions.None. The flow
                    // continues only if there are none or the handler accepts them; otherwise the
                    // scanner is reset and the method stops.
                    if (!validator.HasErrors || ErrorsHandled(this, validator.Errors, Transactions.None, session.ScannedPallet))
                    {
                        // Container validated now take a look at all inner containers
                        if (incompleteChildException != null && session.ScannedPallet.Cylinder.Count > 0)
                        {
                            foreach (CylinderValidator cv in incompleteChildException.Validators)
                            {
                                if (cv.HasErrors)
                                {
                                    // ErrorsHandled is called before the AND, so every failing
                                    // child is presented even after one was refused. For example,
                                    // if the first child returns false, the second is still
                                    // handled, and incompleteOk ends false.
                                    bool chdErrHdl = ErrorsHandled(this, cv.Errors, Transactions.Palletisation, cv.Container);
                                    incompleteOk = incompleteOk && chdErrHdl;
                                }
                            }
                        }

                        if (!incompleteOk)
                        {
                            SetScanner();
                            return;
                        }
                    }
                    else
                    {
                        SetScanner();
                        return;
                    }
                }
                catch (GotoMdmException)
                {
                    // This exception leaves the method without resetting the scanner.
                    return;
                }

                // A non-numeric MaxCylinderQuantity throws here. That exception ends in the
                // general catch below, where it is logged and the scanner is reset.
                int numberCylindersAllowed = int.Parse(session.ScannedPallet.MaxCylinderQuantity);

                // Ggf. bereits darauf befindliche Fuellfittings abpacken
                System.Collections.Generic.List<Cylinder> cyl2PalList = (session.ScannedDeliverable as PurchaseOrder).GetCylinders2Palletise();

                // Wenn auf der Pallet schon Fuellmittel geladen sind, diese noch einmal runter packen, 
                // damit die Pallet auch wirklich valdiert werden kann
                // Es wird keine Ladeliste in diesem Fall mehr erzeugt!
                if (session.ScannedPallet.Cylinder.Count > 0)
                {
                    // Cylinders already on the pallet may be unloaded before the capacity check.
                    // If the user answers No, they stay and are counted below.
                    BabelDialogResult dialogResult = BabelContext.Dialog.Show(manager.GetString("DIALOG_BREAK_PALLET"), string.Empty, BabelMessageBoxButtons.YesNo);
                    if (dialogResult.Equals(BabelDialogResult.Yes))
                    {
                        BreakPalletOperation breakPalletOperation = new BreakPalletOperation();
                        containerScannedCommand = new BreakPallet(breakPalletOperation, session.ScannedPallet, false);
                        containerScannedWorkflowController = 
                            BabelContext.WorkFlowControllerFactory.GetWorkflowController(containerScannedCommand);
                        containerScannedWorkflowController.Process();

                        // Pallet rebuilded, next steps are decided _after_ container validation
                    }
                }

                // The capacity check counts cylinders on the pallet plus those to be palletised.
                // For example, maximum 10, 4 on the pallet and 7 to load gives 11 > 10, so the
                // error and the pallet dialog are shown.
                if (session.ScannedPallet.Cylinder.Count + cyl2PalList.Count > numberCylindersAllowed)
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_PALLET_TO_SMALL"),
                        numberCylindersAllowed.ToString(), session.ScannedPallet.Cylinder.Count.ToString(), cyl2PalList.Count.ToString()));
                    // The dialog offers breaking the pallet or going to manual palletisation. Any
                    // other result returns without resetting the scanner.
                    PalletDialogResult firstDlogResult = BabelContext.PalletDialog.Show((byte)PalletDialog.ShowFor.CreateLoadingList);
                    switch (firstDlogResult)
                    {
                        case PalletDialogResult.BreakPallet:
                            try
                            {
                                BreakPalletOperation breakPalletOperation = new BreakPalletOperation();
                                containerScannedCommand = new BreakPallet(breakPalletOperation, session.ScannedPallet, false);
                                containerScannedWorkflowController =
                                    BabelContext.WorkFlowControllerFactory.GetWorkflowController(containerScannedCommand);
                                containerScannedWorkflowController.Process();

                            }
                            catch (Exception ex)
                            {
                                // A failed break is only logged; the scanner is reset either way
                                // and the user can scan again.
                                log.Error("FillPalletisingAction - OkClicked", ex);
                            }

                            SetScanner();
                            return;

                        case PalletDialogResult.GoPalletise:

                            // A navigation mark is set before the palletisation state is created.
                            // The cylinder scan view then works on the new Palletisation for this
                            // pallet.
                            BabelContext.Navigator.SetMark();
                            session.Palletisation = new Palletisation(session.ScannedPallet);
                            Navigate("palletScanCylindersView");
                            return;

                        default:
                            return;
                    }
                }


                try
                {
                    CompleteTollPalletisationOperation ctpo = new CompleteTollPalletisationOperation();
                    // Completion gets the purchase order, the pallet and the cylinder list
                    // computed above, so the capacity check and the posting use the same list.
                    containerScannedCommand = new CompleteTollPalletisation(ctpo, session.ScannedDeliverable as PurchaseOrder, session.ScannedPallet, cyl2PalList);
                    containerScannedWorkflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(containerScannedCommand);
                    containerScannedWorkflowController.Process();

                }
                catch (ActionAbortedException)
                {
                    // An aborted completion keeps the user on this screen with a fresh scan.
                    SetScanner();
                    return;
                }
                catch (LoadPickableException)
                {
                    // A LoadPickableException sends the user back to purchase order entry instead
                    // of retrying the pallet.
                    Navigate("tollEnterPoNumberView");
                    return;
                }

                // Success leaves the screen by stepping back in the navigation history.
                BabelContext.Navigator.HistoryStepBack();

                return;
            }
            catch (LegacyMappingException)
            {
                // Mapping and connection failures only reset the scanner here; no message is shown
                // in this method.
                SetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
                SetScanner();
                return;
            }
            catch (WrongContainerTypeException ex)
            {
                // The message is filled with the type that was actually scanned and the localized
                // name of the expected pallet type.
                BabelContext.Dialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"),ex.TypeOfContainer, manager.GetString("PALLET")));
                SetScanner();
                return;
            }
            catch (EmptyBarcodeException)
            {
                // An empty barcode opens the master-data container search for pallets, but only
                // for users allowed the master-data maintenance transaction. Other users just get
                // the scanner back.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    BabelContext.Navigator.SetMark();
                    session.SelectedContainerType = ContainerType.Pallet;
                    Navigate("mdmSearchContainerView");
                }
                else
                {
                    SetScanner();
                }
                return;
            }
            catch (Exception ex)
            {
                // An unknown pallet leads to the master-data search-or-create decision view under
                // the same permission check. Any other exception is logged and falls through.
                if (ex is NoContainerFoundException)
                {
                    if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                    {
                        BabelContext.Navigator.SetMark();
                        session.SelectedContainerType = ContainerType.Pallet;
                        Navigate("mdmDecideSearchOrMdmView");
                    }
                    else
                    {
                        SetScanner();
                    }
                    return;
                }
                log.Error("FillPalletisingAction - OkClicked", ex);
            }
            // This line is reached only after a logged unexpected exception, because every other
            // path inside the try returns.
            SetScanner();
        }

        /// <summary>
        /// Kein EVENT_M_EMPTY_CYL_ON_FULL_PAL auslösen
        /// </summary>
        protected void NoClicked()
        {
            // Leaves the screen by stepping back in the history without processing any barcode.
            BabelContext.Navigator.HistoryStepBack();
        }

        /// <summary>
		/// Setzt den Scanner in einen definierten Zustand.
		/// </summary>
		protected void SetScanner()
		{
			// Empties the barcode, returns input focus to it and calls the base overload with
			// true, so the user can scan again.
			view.Barcode = string.Empty;
			view.SetInputFocus();
			SetScanner(true);
		}
	}
}
