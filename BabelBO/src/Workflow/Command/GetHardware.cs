/*
 * Command that stores a product number and passes it to the get-hardware operation when executed.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class GetHardware : ICommand
    {
        private GetHardwareOperation operation;
        /// <summary>
        /// The empty default is always overwritten by the constructor.
        /// </summary>
        private string productNumber = string.Empty;

        public GetHardware(GetHardwareOperation operation, string productNumber)
        {
            this.operation = operation;
            this.productNumber = productNumber;
        }

        public void Execute()
        {
            operation.Operate(productNumber);
        }
    }
}
