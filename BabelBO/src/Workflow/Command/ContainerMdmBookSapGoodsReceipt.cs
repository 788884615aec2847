/*
 * Command that, when a workflow controller executes it, passes the stored container to the
 * goods-receipt booking operation; the constructor only stores both.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO;


namespace Vallalor.Babel.Workflow.Command
{
    public class ContainerMdmBookSapGoodsReceipt : ICommand
	{
        private ContainerMdmBookSapGoodsReceiptOperation operation;
		private IContainer container;
		
		public ContainerMdmBookSapGoodsReceipt(ContainerMdmBookSapGoodsReceiptOperation operation, IContainer container)
        {
            this.operation = operation;
			this.container = container;
        }

        #region ICommand Members

        public void Execute()
        {
            operation.Operate(container);
        }
        #endregion
    }
}
