/*
 * Command that stores an operation and a batchable object and, on Execute, hands the object to the
 * operation's Operate.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Summary description for AnalyseContainer.
	/// </summary>
	public class AnalyseContainer : ICommand
	{
		private IBatchable chargeable;
		private AnalyseContainerOperation operation;

		public AnalyseContainer(AnalyseContainerOperation operation, IBatchable chargeable)
		{
			this.operation = operation;
			this.chargeable = chargeable;
		}

		public void Execute()
		{
			operation.Operate(chargeable);
		}
	}
}
