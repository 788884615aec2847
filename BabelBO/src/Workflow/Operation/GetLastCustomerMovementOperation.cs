using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Workflow operation for getting the last customer movement of a container.
    /// </summary>
    public class GetLastCustomerMovementOperation
    {
        private ContainerMovement lastCustomerMovement;

        /// <returns> Returns the last customer movement.</returns>
        public ContainerMovement LastCustomerMovement
        {
            get
            {
                return this.lastCustomerMovement;
            }

        }

        /// <summary>
        /// The flags pick which movement kinds count; the result may be null if none is found.
        /// </summary>
        public void Operate(string barcode, bool deliverMvt, bool returnMvt, bool claimMvt)
        {
            this.lastCustomerMovement = BabelSession.Instance.GetLastCustomerMovement(barcode, deliverMvt, returnMvt, claimMvt);
        }
    }
}
