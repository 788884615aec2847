/*
 * Command that captures an operation, a container and a barcode at construction, then passes the
 * container and barcode to the operation's Operate when Execute runs, so the change can be
 * deferred.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class ChangeBarcode : ICommand
    {
        private ChangeBarcodeOperation operation;
        private IContainer container;
        private string barcode;

        public ChangeBarcode(ChangeBarcodeOperation operation, IContainer container, string barcode)
        {
            this.operation = operation;
            this.container = container;
            this.barcode = barcode;
        }

        public void Execute()
        {
            operation.Operate(container, barcode);
        }
    }
}
