/*
 * Captures a process order name with a FindProcessOrderOperation so that Execute can later pass
 * that name to the operation through the ICommand interface.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class FindProcessOrder : ICommand
    {
        private FindProcessOrderOperation operation;
        /// <summary>
        /// Passed on unchecked, including null or empty.
        /// </summary>
        private string processOrderName;
        public FindProcessOrder(FindProcessOrderOperation operation, string processOrderName)
        {
            this.operation = operation;
            this.processOrderName = processOrderName;
        }
        #region ICommand Members

        public void Execute()
        {
            operation.Operate(processOrderName);
        }

        #endregion
    }
}
