/*
 * Binds a fill batch and a label quantity to the print operation. Execute forwards both, and the
 * quantity is not checked here.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
	public class PrintLabel : ICommand
	{
		private PrintLabelOperation operation;
		private FillBatch fillBatch;
  		private int quantity;

		
		public PrintLabel(PrintLabelOperation operation, FillBatch fillBatch, int quantity )
		{
  			this.operation = operation;
  			this.fillBatch = fillBatch;
  			this.quantity = quantity;
		}

		public void Execute()
		{
  			operation.Operate(fillBatch, quantity);
  		}
	}
}
