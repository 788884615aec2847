using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Droid.Workflow
{
    /// <summary>
    /// Executes the command. With setTransaction the local database changes of the command are
    /// committed together, or rolled back when the command throws; a transaction that is already
    /// running is left to its owner.
    /// </summary>
    class AndroidWorkflowController : AWorkflowController
    {
        public AndroidWorkflowController(ICommand command) : base(command)
        {
        }

        public override void Process(bool setTransaction)
        {
            bool ownTransaction = setTransaction && !PersistenceConnection.Instance.TransactionIsRunning;

            if (ownTransaction)
            {
                PersistenceConnection.Instance.StartTransaction();
            }

            try
            {
                command.Execute();

                if (ownTransaction)
                {
                    PersistenceConnection.Instance.CommitTransaction();
                }
            }
            catch
            {
                if (ownTransaction)
                {
                    PersistenceConnection.Instance.RollbackTransaction();
                }
                throw;
            }
        }
    }
}
