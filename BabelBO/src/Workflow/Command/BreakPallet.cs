/*
 * Defers one pallet break: the constructor captures the operation, pallet and movement flag, and
 * Execute passes the pallet and flag to the operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
namespace Vallalor.Babel.Workflow.Command
{
    public class BreakPallet : ICommand
    {
        private BreakPalletOperation operation;
        private Pallet pallet;
        private bool updateMovement;

        public BreakPallet(BreakPalletOperation operation, Pallet pallet, bool updateMovement)
        {
            this.operation = operation;
            this.pallet = pallet;
            this.updateMovement = updateMovement;
        }

        #region ICommand Members

        public void Execute()
        {
            // A null operation fails here, not at construction.
            operation.Operate(this.pallet, this.updateMovement);
        }

        #endregion
    }

    
}
