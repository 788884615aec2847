/*
 * Wraps one call to AddUntracked2DeliverableOperation as an ICommand. A constructor stores the
 * deliverable, the untracked item and the options, and Execute later picks the operation overload
 * that matches what was stored. The PurchaseOrder constructor and the status constructor leave
 * deliveryItemType and autoExtraLoad at their defaults.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class AddUntracked2Deliverable : ICommand
    {
        private AddUntracked2DeliverableOperation operation;
        private IDeliverable deliverable;
        private IUntracked untracked;
        private DeliveryItemType deliveryItemType;
        private string status = string.Empty;
        private bool autoExtraLoad;

        public AddUntracked2Deliverable(AddUntracked2DeliverableOperation operation, IDeliverable deliverable, IUntracked untracked
            , DeliveryItemType deliveryItemType, bool autoExtraLoad)
        {
            this.operation = operation;
            this.deliverable = deliverable;
            this.untracked = untracked;
            this.deliveryItemType = deliveryItemType;
            this.autoExtraLoad = autoExtraLoad;
        }

        public AddUntracked2Deliverable(AddUntracked2DeliverableOperation operation, PurchaseOrder deliverable, IUntracked untracked)
        {
            this.operation = operation;
            this.deliverable = deliverable;
            this.untracked = untracked;
        }

        public AddUntracked2Deliverable(AddUntracked2DeliverableOperation operation, IDeliverable deliverable, IUntracked untracked, string status)
        {
            this.operation = operation;
            this.deliverable = deliverable;
            this.untracked = untracked;
            this.status = status;
        }

        public void Execute()
        {
            // A non-empty status takes priority over the deliverable's type. Only the status
            // constructor sets it, because the other two leave it as string.Empty.
            if (!status.Equals(string.Empty))
            {
                operation.Operate(deliverable, untracked, status);
            }
            else
            {
                // Deliveries also get the item type and the extra-load flag. Anything else is cast
                // with as to PurchaseOrder, which gives null for any other IDeliverable.
                if (deliverable is Delivery)
                {
                    operation.Operate(deliverable as Delivery, untracked, deliveryItemType, autoExtraLoad);
                }
                else
                {
                    operation.Operate(deliverable as PurchaseOrder, untracked);
                }
            }
        }
    }
}
