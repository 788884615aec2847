/*
 * Command that wraps a FinishNewDeliveryPickOperation and a delivery. Execute runs the operation,
 * which picks the delivery online and throws ActionAbortedException when picking fails.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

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
