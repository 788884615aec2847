/*
 * Base picking helper that decides how a scanned container or pallet affects the picked items of a
 * deliverable. It computes which pallet dialog buttons to offer, runs the pallet dialog, and turns
 * the user's choice into a workflow controller or a control-flow exception. It checks each
 * container's fill status against an expected status and can switch that status through
 * MdmSwitchContainerType. It also adds picked containers to the deliverable's items and removes
 * them again. The container, pallet and Deliverable members are inherited from AHelper, and the
 * pallet mode the user chose is kept in session.PalletProcessingMode across scans.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using System.Collections.Generic;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public abstract class APickingHelper : AHelper, IPickingHelper
    {
        /// <summary>
        /// Shared singleton, so ScannedPallet and PalletProcessingMode written here are visible to
        /// other actions.
        /// </summary>
        protected BabelSession session = BabelSession.Instance;

        internal APickingHelper(IDeliverable deliverable, IContainer container) : base(deliverable, container)
        {
        }

        /// <summary>
        /// Buttons für den Palettendialog anzeigen
        /// </summary>
        public override byte PalletDialogButtons2Display
        {
            // Builds a bit mask of PalletDialog.Button flags. Example: an unpicked cylinder on a
            // pallet that has cylinders, scanned by a user allowed to palletise, gives takePallet
            // | breakPallet | takeContainerOut | palletise.
            get
            {
                Pallet localPallet = container as Pallet;
                byte displayedButtons = (byte)PalletDialog.Button.takePalletButton;
                if (container is Cylinder)
                {
                    displayedButtons = (byte)(displayedButtons | (byte)PalletDialog.Button.breakPalletButton);
                    localPallet = (container as Cylinder).Pallet;
                }
                if (localPallet.Cylinder.Count > 0)
                {
                    displayedButtons = (byte)(displayedButtons | (byte)PalletDialog.Button.takeContainerOutButton);
                }
                if (!ContainerIsAlreadyPicked() && session.User.Credentials.IsValidTransaction(Transactions.Palletisation))
                {
                    displayedButtons = (byte)(displayedButtons | (byte)PalletDialog.Button.palletiseButton);
                }
                // A mask with only takePalletButton left offers no real choice, so noButton is
                // returned and ProcessPallet skips the dialog.
                if (displayedButtons == (byte)PalletDialog.Button.takePalletButton)
                {
                    return (byte)PalletDialog.Button.noButton;
                }
                return displayedButtons;
            }
        }

        /// <summary>
        /// Output, wenn Container schon gepickt ist.
        /// </summary>
        /// <returns></returns>
        public virtual bool ContainerIsAlreadyPicked()
        {
            // True as soon as any item reports any affected container as picked; with no items or
            // no affected containers the result is false.
            List<IContainer> affectedContainers = AffectedContainers;
            foreach (IItem item in Deliverable.Items)
            {
                IPickable itempickable = item as IPickable;
                foreach (IContainer ctr in affectedContainers)
                {
                    if (itempickable.ContainerIsAlreadyPicked(ctr))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For each item, when a pallet is set, the pallet and every cylinder on it are unpicked
        /// where they were picked; otherwise only the helper's own container is considered.
        /// </summary>
        public virtual void RemovePickedContainer()
        {
            foreach (IItem item in Deliverable.Items)
            {
                IPickable itempickable = item as IPickable;

                if (pallet != null)
                {
                    if (itempickable.ContainerIsAlreadyPicked(pallet))
                    {
                        itempickable.RemovePickedContainer(pallet);
                    }
                    foreach (Cylinder cyl in pallet.Cylinder)
                    {
                        if (itempickable.ContainerIsAlreadyPicked(cyl))
                        {
                            itempickable.RemovePickedContainer(cyl);
                        }
                    }
                }
                else
                {
                    if (itempickable.ContainerIsAlreadyPicked(Container))
                    {
                        itempickable.RemovePickedContainer(Container);
                    }
                    else if (this.Container is IceBin && item.MatNr.Equals((this.Container as IceBin).ContentMatNr))
                    {
                        // WORKAROUND
                        // Eine bestehende Füllung wird durch das Scannen des bereits gepickten Containers bestätigt.
                        // Daher wird der ActualAmount der Eiskifte von der Gut-Menge des Lieferpositionsmaterials subtrahiert.
                        item.QuantityActual -= (this.Container as IceBin).ActualAmount;
                    }
                }
            }
        }

        /// <summary>
        /// wird aufgerufen wenn MappedContainerAccepted Command erzeugt wird.
        /// </summary>
        /// <param name="mapping"></param>
        public override void AddMappedContainer(ContainerItemMapping mapping)
        {
            // Each mapping entry pairs a container key with a pickable item value, and the
            // container is recorded as picked on that item.
            foreach (System.Collections.DictionaryEntry entry in mapping.Mapping)
            {
                IContainer container = entry.Key as IContainer;
                IPickable pickable = entry.Value as IPickable;

                //Container picken
                pickable.AddPickedContainer(container);

                // For an ice bin whose content is mapped, a second helper is created for that
                // content with the code "02" and adds it as untracked.
                if (container is IceBin && (container as IceBin).ContentMapped)
                {
                    //HACK: Da wir hier gerade programmatisch einen Command erstelle umen an einer bestimmten Stelle teit der Command Kette einsteigen zu können...
                    PickingHelperFactory.GetInstance(Deliverable, (container as IceBin).Content, "02").AddUntracked();
                }
            }
        }

        #region Dialoge

        public void UnlockContainer()
        {
            // Releases the lock the session holds on this helper's container.
            session.UnlockContainer(container);
        }


        /// <summary>
        /// Shows the already-picked message with the container's barcode and Yes/No buttons, and
        /// returns the answer unchanged to the caller.
        /// </summary>
        public virtual BabelDialogResult ShowAlreadyPickedDialog()
        {
            return BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_ALREADY_PICKED"), container.Barcode),
                                            string.Empty, BabelMessageBoxButtons.YesNo);
        }

        #endregion

        /// <summary>
        /// The default accepts every division; subclasses may override this for stricter checks,
        /// and the same applies to IsCorrectCustomer and IsCorrectContainerType.
        /// </summary>
        public virtual bool IsCorrectDivision()
        {
            return true;
        }

        public virtual bool IsCorrectCustomer()
        {
            return true;
        }

        /// <summary>
        /// ScannedPallet is set to the scanned pallet, or to the pallet of a scanned cylinder,
        /// before any dialog so that the commands built below act on it. A controller is returned
        /// only for TakeContainerOut. Null is returned when no dialog applies, when TakePallet
        /// passes CheckPalletisedContainers, or after another exception was logged. All other
        /// outcomes leave through exceptions.
        /// </summary>
        public override IWorkflowController ProcessPallet(IContainerAction containerAction)
        {
            session.ScannedPallet = container as Pallet;

            if (container is Cylinder)
            {
                Cylinder localContainer = container as Cylinder;
                session.ScannedPallet = localContainer.Pallet;
            }
            try
            {
                byte buttonsToDisplay = this.PalletDialogButtons2Display;
                if (buttonsToDisplay != (byte)PalletDialog.Button.noButton)
                {
                    // The dialog is shown only while the stored mode is Cancel; any other stored
                    // mode is reused without asking again.
                    session.PalletProcessingMode = (session.PalletProcessingMode == PalletDialogResult.Cancel)
                            ? BabelContext.PalletDialog.Show(buttonsToDisplay)
                            : session.PalletProcessingMode;

                    switch (session.PalletProcessingMode)
                    {
                        case PalletDialogResult.TakePallet:
                            // TakePallet turns into a Cancel exception when
                            // CheckPalletisedContainers fails.
                            if (!CheckPalletisedContainers(containerAction))
                            {
                                throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                            }
                            break;
                        case PalletDialogResult.TakeContainerOut:
                            // Taking a container out needs a cylinder, so a scanned pallet yields
                            // Cancel.
                            if (!(container is Cylinder))
                            {
                                throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                            }
                            //Holen des Containers aus Deliverable passiert in AddPalletisedContainer - bzw CheckPalletisedContainers, wenn
                            //die Benutzer sich "umentscheiden"
                            RemoveContainerFromPalletOperation op = new RemoveContainerFromPalletOperation();
                            // The removal command is only built here; the caller processes the
                            // returned controller after both pallet links below have been cleared.
                            ICommand c = new RemoveContainerFromPallet(op, session.ScannedPallet, container as Cylinder);
                            IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(c);
                            (container as Cylinder).Pallet = null; //Relation muss gelöst werden
                            this.pallet = null; // auch hier muss sie gelöst sein
                            return workflowController;
                        case PalletDialogResult.BreakPallet:
                            BreakPalletOperation operation = new BreakPalletOperation();
                            // The break-pallet controller is handed to the caller inside
                            // BreakPalletException rather than returned.
                            ICommand command = new BreakPallet(operation, session.ScannedPallet, false);
                            workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                            if (container is Cylinder)
                            {
                                (container as Cylinder).Pallet = null; //Relation muss gelöst werden
                            }
                            this.pallet = null; // auch hier muss sie gelöst sein
                            throw new BreakPalletException(workflowController);
                        case PalletDialogResult.GoPalletise:
                            throw new PalletisedContainerScannedException(PalletDialogResult.GoPalletise);
                        default:
                            throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                    }
                }
            }
            catch (Exception ge)
            {
                // Only these three flow-control exceptions propagate; any other exception is
                // logged and the method returns null.
                if (ge is PalletisedContainerScannedException || ge is BreakPalletException || ge is GotoMdmException)
                {
                    throw ge;
                }
                log.Error("APickingHelper - ProcessPalett", ge);
            }
            return null;
        }

        /// <summary>
        /// Prüfung auf container.status
        /// </summary>
        public virtual void CheckContainerState(string status)
        {
            // With a pallet set, each cylinder on it is checked; otherwise only the helper's own
            // container is checked.
            if (Pallet != null)
            {
                CheckPalletisedContainerState(status);
            }
            else
            {
                CheckContainerState(status, container);
            }
        }

        /// <summary>
        /// Pallets, generic containers and empty ice bins are skipped. Any other container whose
        /// Status differs from the expected status opens the wrong-state dialog; for example, a
        /// container with status "01" that is checked against "02" triggers it.
        /// </summary>
        protected virtual void CheckContainerState(string status, IContainer container2check)
        {
            //Versender-Hakenkusten werden immer mit dem Status voll hinzugefügt
            if (!container2check.ContainerType.Equals(AContainer.ContainerTypePallet)
                   && !container2check.ContainerType.Equals(AContainer.ContainerTypeGeneric)
                   && !(container2check.ContainerType.Equals(AContainer.ContainerTypeIceBin) && container2check.Status.Equals(AContainer.Empty))
                   && !container2check.Status.Equals(status)
               )
            {
                ShowWrongContainerStateDialog(container2check);
            }
        }

        /// <summary>
        /// Dialog anzeigen und den state ggf. setzen
        /// </summary>
        /// <param name="container"></param>
        protected virtual void ShowWrongContainerStateDialog(IContainer container)
        {
            BabelDialogResult dialogResult;
            // Containers that do not allow a state change go straight to the No handling.
            if (!container.AllowsContainerStateChange())
            {
                dialogResult = BabelDialogResult.No;
            }
            else
            {
                // The question is asked only when the user's ALERT_CONTAINERSTATE parameter is
                // active and the deliverable is not a cross-company purchase order; otherwise Yes
                // is assumed and the state is switched without a prompt. The message swaps FULL
                // and EMPTY to show the current and the target state.
                dialogResult = session.User.ParameterActive("ALERT_CONTAINERSTATE") 
                               && !(Deliverable is PurchaseOrder && (Deliverable as PurchaseOrder).IsCrossCompany)
                               ? BabelContext.Dialog.Show(
                                      string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"),
                                                    container.Barcode,
                                                    container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"),
                                                    container.IsFull ? manager.GetString("EMPTY") : manager.GetString("FULL")),
                                      string.Empty, 
                                      BabelMessageBoxButtons.YesNoCancel
                                  ) 
                               : BabelDialogResult.Yes;
            }

            MdmSwitchContainerTypeOperation operation;
            MdmSwitchContainerType command;
            IWorkflowController controlller;

            switch (dialogResult)
            {
                // Yes switches the container's state at once through MdmSwitchContainerType, and
                // failures propagate.
                case BabelDialogResult.Yes:
                    try
                    {
                        operation = new MdmSwitchContainerTypeOperation();
                        command = new MdmSwitchContainerType(operation, container, true);
                        controlller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controlller.Process(false);
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                case BabelDialogResult.No:
                    // No keeps the wrong state, except for component and returns-PO deliveries,
                    // which abort the action.
                    if (Deliverable is Delivery && ((Deliverable as Delivery).IsComponent || (Deliverable as Delivery).IsReturnsPO))
                    {
                        throw new ActionAbortedException();
                    }
                    break;
                // Cancel, or any other result, aborts with ActionAbortedException.
                case BabelDialogResult.Cancel:
                default:
                    throw new ActionAbortedException();
            }
        }

        /// <summary>
        /// Prüfung auf container.status im Palettendialog
        /// </summary>
        public virtual void CheckPalletisedContainerState(string status)
        {
            // A pallet without a cylinder list is accepted without any checks.
            if (Pallet.Cylinder == null)
            {
                return;
            }
            foreach (IContainer container in Pallet.Cylinder)
            {
                CheckContainerState(status, container);
            }
        }

        public virtual bool IsCorrectContainerType()
        {
            return true;
        }
    }
}
