/*
 * Wraps a CreateProductTableOperation as a command, so that a workflow controller can run the
 * product table build by calling Execute.
 */
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Command that builds the product table through its operation.
    /// </summary>
    internal class CreateProductTable : ICommand
    {
        private CreateProductTableOperation operation;

        public CreateProductTable(CreateProductTableOperation operation)
        {
            this.operation = operation;
        }

        #region ICommand Members

        public void Execute()
        {
            // Execute only calls operate on the stored operation, so a null operation passed to
            // the constructor fails here.
            operation.operate();
        }

        #endregion
    }
}
