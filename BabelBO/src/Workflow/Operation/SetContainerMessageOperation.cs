/*
 * Stores a container message through the session, passing the delete flag, and raises
 * ActionAbortedException when the session reports failure so the calling workflow aborts.
 */
#region Using

using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

#endregion


namespace Vallalor.Babel.Workflow.Operation
{
    internal class SetContainerMessageOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(ContainerMessage message, bool delete)
        {
            if(!session.SetContainerMessage(message, delete))
            {
                throw new Exceptions.ActionAbortedException();
            }
        }
    }
}
