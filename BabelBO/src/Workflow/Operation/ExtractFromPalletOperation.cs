/*
 * Detaches a cylinder from a pallet and persists the pallet. The link is cleared on both sides.
 * The pallet is then stored through UpdateContainer when movement should be recorded, or through
 * SaveContainer otherwise.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ExtractFromPalletOperation : Action.Operation.IWorkflowOperation
    {
        private BabelSession session = BabelSession.Instance;
        
        internal void Operate(Pallet pallet, Cylinder cylinder, bool updateMovement)
        {
            cylinder.Pallet = null; // remove link between pallet and cylinder
            if (pallet.Cylinder.Contains(cylinder))
            {
                pallet.Cylinder.Remove(cylinder);
            }
            try
            {
                if (updateMovement)
                {
                    session.UpdateContainer(pallet);
                }
                else
                {
                    session.SaveContainer(pallet);
                }
            }
            catch (Exception ex)
            {
                // A persistence failure is shown to the user and rethrown; the in-memory unlink is
                // not undone.
                BabelContext.Dialog.Show(ex.Message);
                throw ex;
            }
        }
    }
}
