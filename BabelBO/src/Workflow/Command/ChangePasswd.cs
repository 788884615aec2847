/*
 * Command that stores a user name and two password strings when it is built. Execute passes them
 * unchanged to the change-password operation, with no checking done here.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ChangePasswd : ICommand
    {
        private ChangePasswdOperation operation;
        private string passwd, matchingPasswd, user;

        public ChangePasswd(ChangePasswdOperation operation, string user, string passwd, string matchingPasswd)
        {
            this.operation = operation;
            this.passwd = passwd;
            this.matchingPasswd = matchingPasswd;
            this.user = user;
        }

        public void Execute()
        {
            operation.Operate(user, passwd, matchingPasswd);
        }
    }
}
