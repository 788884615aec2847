/*
 * Stores an operation and a document number when built, and hands the number to the operation each
 * time Execute runs, so a workflow controller can drive this step.
 */
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Command that passes the SAP document number to its operation.
    /// </summary>
    public class EnterSapDocNumber :ICommand
    {
        private EnterSapDocNumberOperation operation;
            private string sapDocNumber;

            public EnterSapDocNumber(EnterSapDocNumberOperation operation, string sapDocNumber)
            {
                this.operation = operation;
                // The number is stored as given and not checked, so an empty or null value reaches
                // the operation unchanged.
                this.sapDocNumber = sapDocNumber;
            }

            #region ICommand Members

            public void Execute()
            {
                operation.Operate(sapDocNumber);
            }
        #endregion
    }
}
