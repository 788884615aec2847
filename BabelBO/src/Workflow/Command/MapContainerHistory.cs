/*
 * Defers a MapContainerHistoryOperation call, holding a container id and a temporary barcode until
 * Execute passes both to Operate.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class MapContainerHistory : Vallalor.Babel.Workflow.Command.ICommand
    {
        private string containerid;
        private string tempBarcode;
        private Vallalor.Babel.Workflow.Operation.MapContainerHistoryOperation operation;

        public MapContainerHistory(Vallalor.Babel.Workflow.Operation.MapContainerHistoryOperation operation, string containerid, string tempBarcode)
        {
            this.operation = operation;
            this.containerid = containerid;
            this.tempBarcode = tempBarcode;
        }

        #region ICommand Members

        public void Execute()
        {
            // The container id goes first and the temporary barcode second, the same order the
            // constructor takes them.
            operation.Operate(containerid, tempBarcode);
        
        }

        #endregion
    }
}
