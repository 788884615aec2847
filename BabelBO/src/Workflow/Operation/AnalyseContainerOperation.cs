/*
 * Toggles a scanned batchable item in the session's list of valid containers for the current
 * analysis. A new barcode is added. A barcode already in the list prompts the user and is removed
 * only on Yes.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class AnalyseContainerOperation
    {
        BabelSession session = BabelSession.Instance;
        IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(IBatchable chargeable)
        {
            // Membership is tested by barcode, so scanning the same barcode a second time reaches
            // the prompt.
            if (session.Analysing.IsValidContainer(chargeable.Barcode))
            {
                // scanned chargeable is already in valid container list, prompt user
                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"),
                    string.Empty, BabelMessageBoxButtons.YesNo);

                if (result == BabelDialogResult.Yes)
                {
                    session.Analysing.RemoveValidContainer(chargeable);
                }
                //Else do nothing
            }
            else
            {
                session.Analysing.AddValidContainer(chargeable);
            }
        }
    }
}
