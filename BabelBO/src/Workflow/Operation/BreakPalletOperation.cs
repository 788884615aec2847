/*
 * Dissolves a pallet: each cylinder's pallet reference is cleared, the cylinder list is emptied,
 * and the pallet is then updated or saved depending on updateMovement. On failure the message is
 * shown and the exception is thrown again.
 */
using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
  public class BreakPalletOperation : Action.Operation.IWorkflowOperation
  {
    BabelSession session = BabelSession.Instance;

    internal void Operate(Pallet pallet, bool updateMovement)
    {
      foreach (Cylinder cylinder in pallet.Cylinder)
        cylinder.Pallet = null;

      pallet.Cylinder.Clear();

      try
      {
        if (updateMovement)
          session.UpdateContainer(pallet);
        else
          session.SaveContainer(pallet);
      }
      catch (Exception ex)
      {
        BabelContext.Dialog.Show(ex.Message);

        throw ex;
      }
    }
  }
}
