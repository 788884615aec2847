/*
 * Adds a scanned container to a container services list. Pallets are refused by throwing; a
 * cylinder still on a pallet first needs the user to take it out or break the pallet, each run
 * through a workflow controller, and any other dialog answer leaves the list untouched. A barcode
 * already in the list is offered for removal instead of being added twice. A new one goes into
 * both the current list and the added list, which keeps what changed apart from the full list.
 */
using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Dialog;

using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Validating;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ContainerServicesAddContainerOperation
    {
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        private static readonly ILogger log = LogManager.GetLogger();
        private BabelSession session = BabelSession.Instance;

        public void Operate(IContainer container, ContainerServices containerServices)
        {
            if (container is Pallet)
            {
                throw new WrongContainerTypeException(container.GetNameString());
            }

            if (container is Cylinder && ((Cylinder)container).Pallet != null)
            {
                PalletDialogResult result = BabelContext.PalletDialog.Show(PalletDialogButtons.TakeContainerOut);
                switch (result)
                {
                    case PalletDialogResult.TakeContainerOut:
                        {
                            try
                            {
                                RemoveContainerFromPalletOperation operation = new RemoveContainerFromPalletOperation();
                                RemoveContainerFromPallet command = new RemoveContainerFromPallet(operation, ((Cylinder)container).Pallet, (Cylinder)container);
                                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                                controller.Process(false);
                            }
                            catch (Exception ex)
                            {
                                log.Error("TestAddContainerOperation - Operate(1)", ex);
                            }

                            // Leaving the switch leads on to the barcode check even when the
                            // command failed and was only logged.
                            break;
                        }
                    case PalletDialogResult.BreakPallet:
                        {
                            try
                            {
                                BreakPalletOperation operation = new BreakPalletOperation();
                                BreakPallet command = new BreakPallet(operation, ((Cylinder)container).Pallet, false);
                                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                                controller.Process(false);
                            }
                            catch (Exception ex)
                            {
                                log.Error("TestAddContainerOperation - Operate(2)", ex);
                            }
                            break;
                        }
                    default:
                        // Any other answer returns before the container is added.
                        return;
                }
            }

            ContainerListPosition listPos = new ContainerListPosition(container);

            // Barcodes are compared against the whole list, so scanning the same barcode a second
            // time removes it once the user answers Yes.
            foreach (ContainerListPosition cylinder in containerServices.Container)
            {
                if (container.Barcode.Equals(cylinder.Barcode))
                {
                    BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), string.Empty, BabelMessageBoxButtons.YesNo);
                    if (result == BabelDialogResult.Yes)
                    {
                        // The return right after this edit ends the loop before it advances over
                        // the changed collection.
                        containerServices.Container.Remove(cylinder);
                        containerServices.RemovedContainer.Add(cylinder);
                        session.UnlockContainer(container);
                    }
                    // With either answer the duplicate is never added a second time.
                    return;
                }
            }

            // Both lists get the same position object.
            containerServices.Container.Add(listPos);
            containerServices.AddedContainer.Add(listPos);
        }

        
    }
}
