/*
 * Defers reading a filling station by number for a user: the constructors store the operation and
 * its arguments, and Execute forwards them in one call.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ReadFillingStation : ICommand
    {
        private ReadFillingStationOperation operation;
        private string number;
        private User user;
        private bool showErrors;

        public ReadFillingStation(ReadFillingStationOperation operation, string number, User user, bool showErrors)
        {
            this.operation = operation;
            this.number = number;
            this.user = user;
            this.showErrors = showErrors;
        }

        /// <summary>
        /// Callers that omit showErrors get true, so errors are shown unless a caller uses the
        /// four-argument constructor to turn them off.
        /// </summary>
        public ReadFillingStation(ReadFillingStationOperation operation, string number, User user) : this(operation, number, user, true)
        {
            
        }

        public void Execute()
        {
            operation.Operate(number, user, showErrors);
        }
    }
}
