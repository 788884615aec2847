/*
 * Operate takes no input and only rolls back the undo transaction held by the shared persistence
 * connection instance.
 */
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    internal class ReReadDeliveryOperation
    {
        #region Attributes

        private BabelSession session = BabelSession.Instance;

        #endregion Attributes

        #region methods

        public void Operate()
        {            
            PersistenceConnection.Instance.RollbackUndoTransaction();
        }

        #endregion methods
    }
}
