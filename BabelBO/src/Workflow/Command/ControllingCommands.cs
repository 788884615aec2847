using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// This command handles the test adding logic for each container
    /// <remarks>If you wish to change the behavior which should happen when testing
    /// is finished, you need to overwrite this class</remarks>
    /// </summary>
    public class TestAddContainer : ICommand
    {
        private TestAddContainerOperation operation;
        private IContainer container;
        private ExtendedTesting testing;
        /// <summary>
        /// Holds the operation, container and testing data until Execute, which hands them to
        /// Operate unchanged.
        /// </summary>
        public TestAddContainer(TestAddContainerOperation operation, IContainer container, ExtendedTesting testing)
        {
            this.operation = operation;
            this.container = container;
            this.testing = testing;
        }
        public void Execute()
        {
            operation.Operate(container, testing);
        }
    }

    /// <summary>
    /// This command sets or deletes a container message
    /// </summary>
    internal class SetContainerMessage: ICommand
    {
        private SetContainerMessageOperation operation;
        private ContainerMessage message;
        private bool delete;

        /// <summary>
        /// The delete flag picks between setting and removing the message, and Operate receives
        /// both together.
        /// </summary>
        public SetContainerMessage(SetContainerMessageOperation operation, ContainerMessage message, bool delete)
        {
            this.operation = operation;
            this.message = message;
            this.delete = delete;
        }
        public void Execute()
        {
            operation.Operate(this.message, this.delete);
        }
    }

    /// <summary>
    /// Has no arguments of its own, so Execute only starts the operation.
    /// </summary>
    internal class ReReadDelivery : ICommand 
    {
        private ReReadDeliveryOperation operation;
        public ReReadDelivery(ReReadDeliveryOperation operation)
        {
            this.operation = operation;
        }
        public void Execute()
        {
            operation.Operate();
        }
    }

    /// <summary>
    /// This command reads a lims-document
    /// </summary>
    public class ReadLimsDocument : ICommand
    {

        private ReadLimsDocumentOperation operation;
        
        private string orderNumber;
        private string salesOrderNumber;
        private string salesItem;
        
        /// <summary>
        /// The three numbers reach Operate in the same order they are given here.
        /// </summary>
        public ReadLimsDocument(ReadLimsDocumentOperation operation, string orderNumber, string salesOrderNumber, string salesItem)
        {
            this.operation = operation;
            this.orderNumber = orderNumber;
            this.salesOrderNumber = salesOrderNumber;
            this.salesItem = salesItem;
        }

        public void Execute()
        {
            operation.Operate(orderNumber, salesOrderNumber, salesItem);
        }
    }
}
