/*
 * Clears the picking state of a deliverable: a shipment loses its picked items and a delivery its
 * picking, while any other deliverable type throws NotImplementedException.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using System;

namespace Vallalor.Babel.Workflow.Operation
{
    public sealed class PickingDropContainerOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(IDeliverable deliverable)
        {
            if (deliverable is Shipment)
            {
                Shipment shipment = deliverable as Shipment;
                shipment.ClearPickedItems();
                return;
            }
            else if (deliverable is Delivery)
            {
                Delivery delivery = deliverable as Delivery;
                delivery.ClearPicking();
                return;
            }

            throw new NotImplementedException();
        }
    }
}
