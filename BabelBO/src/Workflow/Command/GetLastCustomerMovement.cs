/*
 * Command that stores a barcode and three flags for deliver, return and claim movements. Execute
 * passes them in that same order to the operation that looks up the customer's last movement.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class GetLastCustomerMovement : ICommand
    {
        private GetLastCustomerMovementOperation operation;
        private string barcode;
        private bool deliverMvt, returnMvt, claimMvt;

        public GetLastCustomerMovement(GetLastCustomerMovementOperation operation, string barcode, bool deliverMvt,
            bool returnMvt, bool claimMvt)
        {
            this.operation = operation;
            this.barcode = barcode;
            this.deliverMvt = deliverMvt;
            this.returnMvt = returnMvt;
            this.claimMvt = claimMvt;
        }

        public void Execute()
        {
            operation.Operate(barcode, deliverMvt, returnMvt, claimMvt);
        }
    }
}
