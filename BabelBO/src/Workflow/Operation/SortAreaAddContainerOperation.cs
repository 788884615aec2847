/*
 * Adds one scanned container to a sorting area. It builds a list position and gets a helper for
 * the area from the factory. If the container is processable and not claimed by another
 * transaction, a pallet still linked to cylinders is broken up, and then the helper processes the
 * container. A container claimed elsewhere leads to a dialog naming its type and barcode, and OK
 * removes it through the claiming helper. UpdateException is swallowed.
 */
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Helper.SortingArea;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SortAreaAddContainerOperation
    {
        public void Operate(SortingArea sortArea, IContainer container, IContainerAction action)
        {
            ContainerListPosition listPosition = new ContainerListPosition(container);
            ISortingAreaHelper processHelper = SortingAreaHelperFactory.GetInstance(sortArea, listPosition);

            IWorkflowController controller = null;

            // When the factory returns no helper, nothing happens and no message is shown.
            if (processHelper == null)
            {
                return;
            }

            try
            {
                if (!processHelper.IsProcessable)
                {

                    // The message is filled with the barcode from the list position, not directly
                    // from the container.
                    BabelContext.Dialog.Show(string.Format(manager.GetString("SORT_AREA_NOT_PROCESSABLE"), listPosition.Barcode));
                    return;
                }

                // besitzt die Palette (bzw. alle Behaelter dieser Palette) bereits einen unterschiedlichen Zielort, gelben Bestand oder einen Materialverbrauch
                ISortingAreaHelper differentHelper = processHelper.ProcessedByAnotherTransaction();
                // processHelper is swapped for the other transaction's helper before throwing, so
                // RemoveContainer in the catch acts on that transaction rather than on this area.
                if (differentHelper != null)
                {
                    processHelper = differentHelper;
                    throw new ContainerAlreadyProcessedException();
                }

                // falls die Palette aufgelöst werden muss und ihr Deckel noch zugewiesen ist
                if(container is Pallet && (container as Pallet).Cylinder.Count > 0
                   || container is Cylinder && (container as Cylinder).Pallet != null)
                {
                    // Runs for a pallet that still has cylinders, or for a cylinder that is still
                    // on a pallet. For a cylinder, its own pallet is broken up, passing false as
                    // the third argument.
                    Pallet pallet = container as Pallet;
                    if(container is Cylinder)
                    {
                        pallet = (container as Cylinder).Pallet;
                    }
                    BreakPalletOperation breakPalletOp = new BreakPalletOperation();
                    Command.ICommand breakPallet = new Command.BreakPallet(breakPalletOp, pallet, false);
                    controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(breakPallet);
                    controller.Process(false);
                }

                // Runs only after the processable check, the other-transaction check and any
                // pallet break have passed.
                processHelper.ProcessContainer();
            }
            catch (ContainerAlreadyProcessedException)
            {
                string containerType = string.Empty;
                // A container type not listed here leaves the type name empty in the message.
                switch (container.ContainerType)
                {
                    case AContainer.ContainerTypeCylinder:
                        containerType = manager.GetString("CYLINDER");
                        break;
                    case AContainer.ContainerTypeBundle:
                        containerType = manager.GetString("BUNDLE");
                        break;
                    case AContainer.ContainerTypeIceBin:
                        containerType = manager.GetString("ICEBIN");
                        break;
                    case AContainer.ContainerTypePallet:
                        containerType = manager.GetString("PALLET");
                        break;
                    case AContainer.ContainerTypeGeneric:
                        containerType = manager.GetString("GENERIC_CONTAINER");
                        break;
                }
                BabelDialogResult result = BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_ALREADY_DELIVERED"), containerType, container.Barcode), string.Empty, BabelMessageBoxButtons.OKCancel);
                switch (result)
                {
                    // OK removes the container through the claiming helper; Cancel leaves
                    // everything unchanged.
                    case BabelDialogResult.OK:
                        processHelper.RemoveContainer();
                        break;
                    case BabelDialogResult.Cancel:
                        break;
                }
            }
            catch (UpdateException)
            {
                // do nothing
            }
            
        }

        #region Member
        /// <summary>
        /// Field initialisers run when the instance is created, so Operate can use these fields
        /// even though they are declared below it.
        /// </summary>
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;
        #endregion
    }
}
