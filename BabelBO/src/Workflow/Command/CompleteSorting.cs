/*
 * Defines a command object holding a CompleteSortingOperation, a goods movement, a pallet and its
 * cylinders, and Execute hands them to Operate in that order. Passing null for the pallet or the
 * cylinders makes the operation skip rewriting the pallet and clear the scanned deliverable
 * instead of the goods movement.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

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
