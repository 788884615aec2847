/*
 * Command that runs the analysis-complete check by calling the operation given to its constructor.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	internal class AnalysisCheckAnalysisComplete : ICommand
	{
		private AnalysisCheckAnalysisCompleteOperation operation;
		
		public AnalysisCheckAnalysisComplete(AnalysisCheckAnalysisCompleteOperation operation)
		{
			this.operation = operation;
		}

		public void Execute()
		{
			operation.Operate();
		}
	}
}
