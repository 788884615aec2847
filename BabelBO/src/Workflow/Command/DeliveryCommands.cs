/*
 * Wraps workflow operations as ICommand objects: each constructor stores an operation plus the
 * arguments it needs, and Execute later passes those stored values to the operation's Operate
 * method. Nothing runs at construction, so the workflow controller can execute a command whenever
 * it chooses. CreateDelivery is the one command with logic of its own: it chooses among three
 * Operate overloads according to which fields its constructor filled.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Forwards one deliverable to the picking drop operation; the class is sealed, so this
    /// behaviour cannot be changed by subclassing.
    /// </summary>
    public sealed class PickingDropContainer : ICommand
    {
        PickingDropContainerOperation operation;
        IDeliverable deliverable;

        public PickingDropContainer(PickingDropContainerOperation operation, IDeliverable deliverable)
        {
            this.operation = operation;
            this.deliverable = deliverable;
        }

        public void Execute()
        {
            this.operation.Operate(this.deliverable);
        }
    }

    #region Ueberfuellsicherung - ContainerServices

    /// <summary>
    /// Passes a container and a ContainerServices object to the services operation; Execute returns
    /// nothing, so the command yields no value of its own.
    /// </summary>
    internal class GetContainerServices : ICommand
    {
        private GetContainerServicesOperation operation;
        private IContainer container;
        private ContainerServices containerServices;
        public GetContainerServices(GetContainerServicesOperation operation, IContainer container, ContainerServices containerServices)
        {
            this.operation = operation;
            this.container = container;
            this.containerServices = containerServices;
        }

        public void Execute()
        {
            this.operation.Operate(this.container, this.containerServices);
        }
    }

    #endregion

    #region Delivery creation
    /// <summary>
    /// This class is the Command to be executed by the Workflow controller
    /// to create a new delivery
    /// </summary>
    public class CreateDelivery : ICommand
    {
        /// <summary>
        /// Only the fields for the constructor that was used are set; the rest keep their defaults
        /// (null or false), and the branch Execute takes ignores them.
        /// </summary>
        CreateDeliveryOperation operation;
        string customerNo;
        string plant;
        string salesOrganisation;
        string distributionChannel;
        string division;
        string salesGroup;
        string deliveryType;
        string customerPoNumber;
        string customerPoDate;
        string vehicleId;
        string driverId;
        string driverName;
        bool isSoldToCustomer;
        bool isFreeOfCharge;
        Costcenter costcenter;
        ProductionOrder productionOrder;

        public CreateDelivery(CreateDeliveryOperation operation, bool isSoldToCustomer, string customerNo, string plant, string salesOrganisation,
            string distributionChannel, string division, string deliveryType, string salesGroup,
            string customerPoNumber, string customerPoDate, bool isFreeOfCharge, string vehicleId, string driverId, string driverName)
        {
            this.operation = operation;
            this.customerNo = customerNo;
            this.plant = plant;
            this.salesOrganisation = salesOrganisation;
            this.distributionChannel = distributionChannel;
            this.division = division;
            this.salesGroup = salesGroup;
            this.deliveryType = deliveryType;
            this.isSoldToCustomer = isSoldToCustomer;
            this.customerPoNumber = customerPoNumber;
            this.customerPoDate = customerPoDate;
            this.isFreeOfCharge = isFreeOfCharge;
            this.vehicleId = vehicleId;
            this.driverId = driverId;
            this.driverName = driverName;
        }

        /// <summary>
        /// Leaves productionOrder null, so Execute takes the cost-center branch as long as
        /// costcenter itself is not null.
        /// </summary>
        public CreateDelivery(CreateDeliveryOperation operation, Costcenter costcenter, string customerPoNumber)
        {
            this.operation = operation;
            this.costcenter = costcenter;
            this.customerPoNumber = customerPoNumber;
        }

        public CreateDelivery(CreateDeliveryOperation operation, ProductionOrder productionOrder, string customerPoNumber)
        {
            this.operation = operation;
            this.productionOrder = productionOrder;
            this.customerPoNumber = customerPoNumber;
        }

        /// <summary>
        /// The branch is chosen by null checks in a fixed order: costcenter first, then
        /// productionOrder, otherwise the customer overload. For example, if the cost-center
        /// constructor is given a null Costcenter, neither reference is set, so Execute reaches the
        /// last branch and passes null strings and false flags.
        /// </summary>
        public void Execute()
        {
            if (costcenter != null)
            {
                this.operation.Operate(this.costcenter, customerPoNumber);
            }
            else if(productionOrder != null)
            {
               this.operation.Operate(this.productionOrder, customerPoNumber);
            }
            else
            {
                // The argument order here follows the constructor's parameter order, with
                // deliveryType before salesGroup, not the order in which the fields are declared.
                this.operation.Operate(this.isSoldToCustomer, this.customerNo, this.plant, this.salesOrganisation,
                this.distributionChannel, this.division, this.deliveryType, this.salesGroup,
                this.customerPoNumber, this.customerPoDate, this.isFreeOfCharge, this.vehicleId, this.driverId, this.driverName);
            }
        }

    }
    #endregion

    /// <summary>
    /// Forwards one purchase order to CompleteTollmanufactoringOperation when executed.
    /// </summary>
    internal class CompleteTollmanufactoring : ICommand 
    {
        PurchaseOrder purchaseOrder;
        CompleteTollmanufactoringOperation operation;
        public CompleteTollmanufactoring(CompleteTollmanufactoringOperation operation, PurchaseOrder purchaseOrder)
        {
            this.purchaseOrder = purchaseOrder;
            this.operation = operation;
        }

        public void Execute()
        {
            this.operation.Operate(this.purchaseOrder);
        }
    }
}
