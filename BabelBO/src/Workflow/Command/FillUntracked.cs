/*
 * Holds a filling and runs the untracked-fill operation on it when Execute is called. The class is
 * internal to its assembly.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
	internal class FillUntracked : ICommand
	{
		private FillUntrackedOperation operation;
		private Filling filling;
		
		public FillUntracked( FillUntrackedOperation operation, Filling filling )
		{
      		this.operation = operation;
   			this.filling = filling;
   		}

    	public void Execute()
    	{
      		operation.Operate(filling);
   		}
   }
}
