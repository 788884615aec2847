/*
 * Command holding a pallet and one cylinder; Execute hands both to
 * RemoveContainerFromPalletOperation. Only references are stored, so changes to these objects
 * before Execute are seen by the operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class RemoveContainerFromPallet : ICommand
    {
        private RemoveContainerFromPalletOperation operation;
        private Pallet pallet;
        private Cylinder cylinder;

        public RemoveContainerFromPallet(RemoveContainerFromPalletOperation operation, Pallet pallet, Cylinder cylinder)
        {
            this.operation = operation;
            this.pallet = pallet;
            this.cylinder = cylinder;
        }

        public void Execute()
        {
            operation.Operate(pallet,cylinder);
        }
    }
}
