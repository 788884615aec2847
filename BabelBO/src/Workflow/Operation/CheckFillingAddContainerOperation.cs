/*
 * Adds a scanned container to the session's check-filling process and keeps its fill counter in
 * step. If the container's item is already in the process, the user is asked to undo it, and Yes
 * removes the item and sets the counter to -1. After a No, the method falls through to the adding
 * steps. A container with counter -1 is added only if the user agrees to register it, which sets
 * its counter to 0; any other container is added at once.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class CheckFillingAddContainerOperation
    {
        IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        BabelSession session = BabelSession.Instance;
        
        public void Operate(IBatchable container)
        {
            CheckFillingItem cfItem = new CheckFillingItem(container);
            BabelDialogResult result = BabelDialogResult.None;

            if (session.CheckFillingProcess.ContainsItem(cfItem))
            {
                // A positive counter gets the already-scanned text. A counter of 0 or less gets
                // the counter-state text, which also receives the counter value.
                if (container.FillCounter > 0)
                    result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED_FOR_FILLCOUNTER", cfItem.Barcode),
                        string.Empty, BabelMessageBoxButtons.YesNo);
                else
                    result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("CONTAINER_FILLCOUNTER_SATET", cfItem.Barcode, container.FillCounter), 
                        string.Empty, BabelMessageBoxButtons.YesNo);
                
                if (result.IsYes())
                {
                    session.CheckFillingProcess.RemoveItem(cfItem);

                    // -1 is the value that, as the check below shows, makes the next scan ask for
                    // registration again.
                    SetFillingCounter(container, -1);
                    
                    return;
                }
            }

            if (container.FillCounter == -1)
            {
                result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_REGISTER_FOR_FILLCOUNTER"), string.Empty, BabelMessageBoxButtons.YesNo);

                if (result.IsNo())
                {
                    return;
                }
                else
                {
                    session.CheckFillingProcess.AddItem(cfItem);

                    // Registration starts counting at 0, which the filling screen's counter check
                    // then compares with its maximum.
                    SetFillingCounter(container, 0);
                }
            }
            else
            {
                session.CheckFillingProcess.AddItem(cfItem);
            }

            return;
        }

        private void SetFillingCounter(IBatchable container, int counter)
        {
            session.SetFillingCounter(new System.Collections.Generic.List<IBatchable>{ container }, counter);
        }
    }
}
