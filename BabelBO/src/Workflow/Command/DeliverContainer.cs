/*
 * Command that stores a delivery, a container, an item type and an action when it is built. On
 * Execute it passes them unchanged to DeliverContainerOperation.Operate, so the delivery happens
 * only when Execute is called, not at construction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class DeliverContainer : ICommand
    {
        DeliverContainerOperation operation;
        Delivery delivery;
        IContainer container;
        DeliveryItemType deliveryItemType;
        IContainerAction action;


        public DeliverContainer(DeliverContainerOperation operation, Delivery delivery, 
            IContainer container, DeliveryItemType deliveryItemType, IContainerAction action)
        {
            this.operation = operation;
            this.delivery = delivery;
            this.container = container;
            this.deliveryItemType = deliveryItemType;
            this.action = action;
        }

        public void Execute()
        {
            operation.Operate(delivery, container, deliveryItemType, action);
        }
    }
}
