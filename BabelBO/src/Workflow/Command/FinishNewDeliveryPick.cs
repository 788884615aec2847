/*
 * Holds a delivery and the operation that finishes its new pick. Execute calls Operate, which sets
 * a new number, picks through either the stock or the regular online call, resets the number and
 * aborts on failure.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Command
{
	public class FinishNewDeliveryPick: ICommand
	{
		#region PrivateMemebers

		private FinishNewDeliveryPickOperation operation;
		private Delivery delivery;
		#endregion // PrivateMemebers

		#region ConstructionDestruction

		public FinishNewDeliveryPick(FinishNewDeliveryPickOperation operation
									, Delivery delivery)
		{
			this.operation = operation;
			this.delivery = delivery;
		}

		#endregion // ConstructionDestruction

		#region Methods

		public void Execute()
		{
			operation.Operate(delivery);
		}

		#endregion // Methods
	}
}
