/*
 * Adds a container, with the plant it is returned to, to the session's container list, or removes
 * it again when it is already listed and the user agrees.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Added container form other location then stock.
    /// </summary>
    public class ContainerListAddContainerOperation : Common.IOperation
    {
        /// <param name="container"> the added or returned container</param>
        /// <param name="returnPlant">The plant, where the container is returned to.</param>
        public void Operate(IContainer container, string returnPlant)
        {
            ContainerListPosition contPosition = new ContainerListPosition(container, returnPlant);

            // A position already in the list is never added twice: Yes removes it and unlocks the
            // container, and any other answer leaves the list unchanged.
            if (session.ContainerListProcess.ContainsItem(contPosition))
            {
                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), string.Empty, BabelMessageBoxButtons.YesNo);
                switch (result)
                {
                    case BabelDialogResult.Yes:
                        session.ContainerListProcess.RemoveItem(contPosition);
                        session.UnlockContainer(container);
                        return;

                    default:
                        return;
                }
            }
            
            // Reached only for a position not yet in the list.
            session.ContainerListProcess.AddItem(contPosition);           
        }
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;
    }
}
