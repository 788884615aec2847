/*
 * Defers one FinishDeliveryGmOperation.Operate call on a fixed delivery until Execute, so the call
 * can be passed around as an ICommand. Any exception the operation raises reaches the caller of
 * Execute unchanged.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Command
{
	public class FinishDeliveryGm: ICommand
	{
		#region PrivateMemebers

		private FinishDeliveryGmOperation operation;
		private Delivery delivery;
		#endregion // PrivateMemebers

		#region ConstructionDestruction

		public FinishDeliveryGm(FinishDeliveryGmOperation operation
        	, Delivery delivery)
		{
			this.delivery = delivery;
			this.operation = operation;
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
