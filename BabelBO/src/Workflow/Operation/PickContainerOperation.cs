/*
 * Runs the checks and bookings when a container is scanned for picking against a deliverable,
 * using a picking helper chosen for that deliverable and container. Pallets, and cylinders on a
 * pallet, first go through pallet processing, which may yield a workflow controller to run later.
 * The container must then pass the already-picked, type, division, customer and state checks and
 * be needed, or be accepted as extra load. The finally block runs any pending controller and
 * unlocks the container unless it was added.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.DataAccess;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Helper.Picking;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Scan an erfassten Container delivern, generelle Pruefung, ob Container eingelesen werden darf.
    /// </summary>
    public sealed class PickContainerOperation : Common.IOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(IContainer container, string status, IDeliverable deliverable, IContainerAction containerAction, bool knownPalletProcessingMode)
        {
            IWorkflowController wc = null;
            // Starts true, so every exit unlocks the container; only the paths that actually add
            // it set it to false.
            bool isUnlock = true;
            IPickingHelper pickingHelper = PickingHelperFactory.GetInstance(deliverable, container);

            // Callers passing true keep the pallet processing mode already held in the session.
            if (!knownPalletProcessingMode)
            {
                session.PalletProcessingMode = PalletDialogResult.None;
            }

            if (container is Pallet || (container is Cylinder && (container as Cylinder).Pallet != null))
            {
                try
                {
                    wc = pickingHelper.ProcessPallet(containerAction);
                }
                catch (PalletisedContainerScannedException)
                {
                    // Palletised-container and MDM exceptions, like any other uncaught ones from
                    // pallet processing, leave before the try/finally below, so neither the
                    // controller nor the unlock runs for them.
                    throw;
                }
                catch (BreakPalletException bpe)
                {
                    // Breaking a pallet is not an error here: its controller is kept for the
                    // finally block and the checks continue.
                    wc = bpe.Wc;                    
                }
                catch (GotoMdmException ex)
                {
                    throw ex;
                }
            }

            try
            {
                try
                {
                    // Already-picked is checked first, then type, division and customer. A failed
                    // type, division or customer check ends the method through
                    // ActionAbortedException, leaving only the work done in finally.
                    if (pickingHelper.ContainerIsAlreadyPicked()) throw new ContainerAlreadyPickedException();
                    if (!pickingHelper.IsCorrectContainerType()) throw new ActionAbortedException();
                    if (!pickingHelper.IsCorrectDivision()) throw new ActionAbortedException();
                    if (!pickingHelper.IsCorrectCustomer()) throw new ActionAbortedException();

                    pickingHelper.CheckContainerState(status);

                    if (pickingHelper.ContainerNeeded())
                    {
                        pickingHelper.AddContainer();
                    }
                    else
                    {
                        throw new ContainerNotNeededException();
                    }

                    isUnlock = false;
                }
                catch (ContainerAlreadyPickedException)
                {
                    // Yes removes the earlier pick and unlocks here, and finally unlocks again
                    // because isUnlock stays true; the container is not re-added in this call. No
                    // returns, and finally unlocks.
                    BabelDialogResult result = pickingHelper.ShowAlreadyPickedDialog();
                    switch (result)
                    {
                        case BabelDialogResult.Yes:
                            pickingHelper.RemovePickedContainer();
                            pickingHelper.UnlockContainer();
                            break;
                        case BabelDialogResult.No:
                            return;
                    }
                }
                catch (ContainerNotNeededException)
                {
                    // If extra load is allowed, No unlocks and returns, and any other answer tries
                    // to add the container as extra load, which keeps it locked on success. A
                    // stock or storage-location failure shows that exception's message and leaves
                    // it to be unlocked.
                    if (pickingHelper.AllowsContainerAsExtraLoad())
                    {
                        BabelDialogResult result = pickingHelper.ShowNotNeededDialog();
                        switch (result)
                        {
                            case BabelDialogResult.No:
                                pickingHelper.UnlockContainer();
                                return;
                            default:
                                try
                                {
                                    pickingHelper.AddContainerAsExtraload();
                                    isUnlock = false;
                                    break;
                                }
                                catch (InsufficientStockException ise)
                                {
                                    BabelContext.Dialog.Show(ise.Message);
                                    isUnlock = true;
                                    break;
                                }
                                catch (WrongStorageLocationException wse)
                                {
                                    BabelContext.Dialog.Show(wse.Message);
                                    isUnlock = true;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        pickingHelper.ShowNotNeededInformation();
                        isUnlock = true;
                    }
                }
                catch (ContainerAlreadyBookedException caux)
                {
                    // The message is filled with the booked container's barcode and order number,
                    // and the container is then unlocked.
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_ALREADY_BOOKED"), caux.Barcode, caux.OrderNumber));
                    isUnlock = true;
                }
                catch (ActionAbortedException)
                {
                    isUnlock = true;
                    return;
                }
            }
            finally
            {
                // Finally also runs when an uncaught exception escapes the checks, so a pallet
                // controller from above is still processed.
                if (wc != null)
                {
                    wc.Process(false);
                }

                if (isUnlock)
                {
                    pickingHelper.UnlockContainer();
                }
            }
        }
    }
}
