/*
 * Wraps a delivery selection as a command: the constructor only stores the operation, number and
 * online flag, and nothing happens until Execute hands both values to the operation.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Command
{
    public class SelectDelivery : ICommand
    {
        private SelectDeliveryOperation operation;
        private string number;
        private bool online;

        public SelectDelivery(SelectDeliveryOperation operation, string number, bool online)
        {
            this.operation = operation;
            this.number = number;
            this.online = online;
        }

        #region ICommand Member
        public void Execute()
        {
            operation.Operate(number, online);
        }
        #endregion
    }
}
