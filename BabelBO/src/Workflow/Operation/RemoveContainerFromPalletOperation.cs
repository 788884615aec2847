/*
 * Detaches a cylinder from its pallet on both sides, then saves the pallet; if saving fails, its
 * message only appears in a dialog.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class RemoveContainerFromPalletOperation
    {
        private BabelSession session = BabelSession.Instance;
       

        internal void Operate(Pallet pallet, Cylinder cylinder)
        {
            pallet.Cylinder.Remove(cylinder);
            // Both links are cut in memory before saving, so they stay cut even if saving fails.
            cylinder.Pallet = null;

            try
            {
                session.SaveContainer(pallet);
            }
            catch (Exception exc)
            {
                BabelContext.Dialog.Show(exc.Message);
            }
        }
    }
}
