/*
 * Command that runs LoginOkOperation on the stored PoLoginOk when it is executed; exceptions from
 * the operation reach the caller unchanged.
 */
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Helper.PO;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Command
{
    public sealed class LoginOk : ICommand
    {
        LoginOkOperation action;
        PoLoginOk poLoginOk;

        public LoginOk(LoginOkOperation action, PoLoginOk poLoginOk)
        {
            this.poLoginOk = poLoginOk;
            this.action = action;
        }

        public void Execute()
        {
            try
            {
                action.Operate(poLoginOk);
            }
            catch
            {
                throw;
            }
        }
    }
}
