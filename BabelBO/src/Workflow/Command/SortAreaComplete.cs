/*
 * Command that binds a SortingArea to SortAreaCompleteOperation. Execute passes the area to
 * Operate, so the sorting area is completed only when the workflow controller executes the
 * command.
 */
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BabelAppContext;

using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Workflow.Command
{
    public class SortAreaComplete:ICommand
    {

        private SortAreaCompleteOperation operation;
        private SortingArea sortingArea;

        public SortAreaComplete(SortAreaCompleteOperation operation, SortingArea sortingArea)
        {
            this.operation = operation;
            this.sortingArea = sortingArea;
        }

        #region ICommand Members

        public void Execute()
        {
            operation.Operate(sortingArea);
        }

        #endregion
    }
}
