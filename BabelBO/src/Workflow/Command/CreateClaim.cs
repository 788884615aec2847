/*
 * Wraps a claim creation as a deferred command: the constructor captures the operation with a
 * claim number, description and delivery type, and Execute later hands those three values
 * unchanged to the operation.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class CreateClaim : ICommand
    {
        private CreateClaimOperation operation;
        string number;
        string description;
        string deliveryType;

        public CreateClaim(CreateClaimOperation operation, string number, string description, string deliveryType)
        {
            this.operation = operation;
            this.number = number;
            this.description = description;
            this.deliveryType = deliveryType;
        }

        public void Execute()
        {
            operation.Operate(number, description, deliveryType);
        }
    }
}
