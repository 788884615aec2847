/*
 * Stores a pallet, a cylinder and an updateMovement flag, and on Execute forwards all three to the
 * extract operation unchanged. The flag is only passed through; its effect lies in the operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	public class ExtractFromPallet: ICommand
	{
		private ExtractFromPalletOperation operation;
  		private Pallet pallet;
  		private Cylinder cylinder;
        private bool updateMovement;
		
		public ExtractFromPallet(ExtractFromPalletOperation operation, Pallet pallet, Cylinder cylinder, bool updateMovement)
		{
			this.operation = operation;
			this.pallet = pallet;
			this.cylinder = cylinder;
            this.updateMovement = updateMovement;
		}

		public void Execute()
		{
  			operation.Operate( pallet, cylinder, updateMovement );
  		}
   }
}
