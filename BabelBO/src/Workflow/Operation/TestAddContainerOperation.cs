/*
 * Adds a scanned container to the container list of an extended testing. Pallets are refused with
 * WrongContainerTypeException. For a cylinder still on a pallet, a dialog lets the user take it
 * out or break the pallet, each done as a workflow command, and any other answer leaves the
 * testing unchanged. A barcode already listed is offered for removal rather than added twice. A
 * new one is appended to both Container and AddedContainer, so the added and removed lists record
 * what changed.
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
    public class TestAddContainerOperation
    {
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        private static readonly ILogger log = LogManager.GetLogger();
        private BabelSession session = BabelSession.Instance;

        public void Operate(IContainer container, ExtendedTesting testing)
        {
            if (container is Pallet)
            {
                throw new WrongContainerTypeException(container.GetNameString());
            }

            // Checked after the pallet rejection, so this branch never sees a pallet.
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

                            // Command errors are caught and logged, and the break still leads on
                            // to adding the cylinder.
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
                        // Any other dialog result returns before the barcode check, so nothing is
                        // added.
                        return;
                }
            }

            ContainerListPosition listPos = new ContainerListPosition(container);

            // Example: with "A" and "B" listed, scanning "B" asks whether to remove it, while
            // scanning "C" finds no match and falls through to the add.
            foreach (ContainerListPosition cylinder in testing.Container)
            {
                if (container.Barcode.Equals(cylinder.Barcode))
                {
                    BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), string.Empty, BabelMessageBoxButtons.YesNo);
                    if (result == BabelDialogResult.Yes)
                    {
                        // The return below follows at once, so the loop never advances after the
                        // list changes.
                        testing.Container.Remove(cylinder);
                        testing.RemovedContainer.Add(cylinder);
                        // Yes also releases the container through the session.
                        session.UnlockContainer(container);
                    }
                    // A No answer keeps the entry as it is and still skips adding.
                    return;
                }
            }

            testing.Container.Add(listPos);
            testing.AddedContainer.Add(listPos);
        }
    }
}
