/*
 * Asks the session to complete unloading and shows the returned material document number. An empty
 * number counts as failure and aborts the action with ActionAbortedException.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
  public class CompleteUnloadingOperation : Common.IOperation
  {
    BabelSession session = BabelSession.Instance;
    IBabelResourceManager manager = BabelContext.BabelResourceManager;

    internal void Operate()
    {
      string MatDoc = session.CompleteUnloading();

      if (!MatDoc.Equals(string.Empty))
      {
        // MB_RETURNABLES_UNLOADING
        BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_UNLOADING_CREATED"), MatDoc));
      }
      else
        throw new Exceptions.ActionAbortedException();
    }
  }
}
