/*
 * Defers a SyncDeliveryOperation call: the constructor stores a Delivery and a DeliveryItemType,
 * and Execute passes both to Operate in that order.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    public class SyncDelivery : ICommand
    {
        private SyncDeliveryOperation operation;
        private Delivery delivery;
        private DeliveryItemType deliveryItemType;

        public SyncDelivery(SyncDeliveryOperation operation, Delivery delivery, DeliveryItemType deliveryItemType)
        {
            this.operation = operation;
            this.delivery = delivery;
            this.deliveryItemType = deliveryItemType;
        }

        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate(delivery, deliveryItemType);
        }
        #endregion
    }
}
