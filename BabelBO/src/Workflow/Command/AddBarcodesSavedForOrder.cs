/*
 * Command that stores a Delivery and an operation, and passes the delivery to that operation only
 * when Execute runs.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	public class AddBarcodesSavedForOrder : ICommand
	{
		private Delivery delivery;
		private AddBarcodesSavedForOrderOperation operation;

		public AddBarcodesSavedForOrder(
			AddBarcodesSavedForOrderOperation operation,
			Delivery delivery)
		{
			this.operation = operation;
			this.delivery = delivery;
		}

		#region ICommand Member

		public void Execute()
		{
			operation.Operate(delivery);
		}

		#endregion
	}
}
