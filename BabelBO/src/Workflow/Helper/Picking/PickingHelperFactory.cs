/*
 * Chooses a picking helper implementation from the runtime type of the deliverable, then passes
 * the deliverable and either the container or the untracked item and status straight to the chosen
 * constructor.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Helper.Picking;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class PickingHelperFactory
    {
        /// <summary>
        /// Checks types in a fixed order and returns on the first match, so an object that passes
        /// more than one check gets the earliest helper; a null deliverable matches none of the
        /// checks.
        /// </summary>
        public static IPickingHelper GetInstance(IDeliverable deliverable, IContainer container)
        {
            if (deliverable is Shipment)
            {
                return new ShipmentPickingHelper(deliverable, container);
            }
            else if (deliverable is Delivery)
            {
                return new DeliveryPickingHelper(deliverable, container);
            }
            else if (deliverable is PurchaseOrder)
            {
                return new POPickingHelper(deliverable, container);
            }
            else if (deliverable is Inventory)
            {
                return new InventoryPickingHelper(deliverable, container);
            }
            else if (deliverable is IGoodsMovement)
            {
                return new GoodsMovementPickingHelper(deliverable, container);
            }
            else if (deliverable is UnloadCollection)
            {
                return new UnloadPickingHelper(deliverable, container);
            }

            // Reached for any deliverable type not listed above, including null.
            throw new Exception("The method or operation is not implemented.");
        }

        public static IUntrackedHelper GetInstance(IDeliverable deliverable, IUntracked untracked, string status)
        {           
            if (deliverable is Delivery)
            {
                return new DeliverUntrackedPickingHelper(deliverable, untracked, status);
            }
            else if (deliverable is UnloadCollection)
            {
                return new UnloadUntrackedPickingHelper(deliverable, untracked, status);
            }
            else
            {
                // Every other deliverable, null included, falls back to the generic untracked
                // helper instead of throwing as the container overload does.
                return new UntrackedPickingHelper(deliverable, untracked, status);
            }
        }
    }
}
