/*
 * Command that captures a sorting operation together with its goods movement, pallet and cylinder
 * list, and on Execute passes all three to the operation's Operate. Only references are stored, so
 * changes made to the list or pallet after construction are seen when Execute runs.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	internal class CompleteSorting: ICommand
	{
		#region PrivateMemebers

		private IGoodsMovement goodsMovement;
		private CompleteSortingOperation operation;
        private Pallet pallet;
        private List<Cylinder> cylinders;
		#endregion // PrivateMemebers

		#region ConstructionDestruction

		public CompleteSorting(CompleteSortingOperation operation
			, IGoodsMovement goodsMovement, Pallet pallet , List<Cylinder> cylinders)
		{
			this.goodsMovement = goodsMovement;
			this.operation = operation;
            this.pallet = pallet;
            this.cylinders = cylinders;
		}

		#endregion // ConstructionDestruction

		#region Methods

		public void Execute()
		{
			operation.Operate(goodsMovement, pallet, cylinders);
		}

		#endregion // Methods
	}
}
