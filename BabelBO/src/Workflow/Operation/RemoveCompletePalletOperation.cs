/*
 * Undoes the picking of a whole pallet during a picking transaction. It removes each cylinder on
 * the scanned pallet, and the pallet itself, from the picked containers of the scanned shipment or
 * from each item of the scanned delivery. It then clears session.ScannedPallet.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Workflow.Operation
{
    public class RemoveCompletePalletOperation
    {
        private BabelSession session = BabelSession.Instance;
        
        internal void Operate()
        {
            // Outside picking, the method returns at once and ScannedPallet is kept.
            if (session.Transaction.Transaction != Transactions.Picking)
            {
                return;
            }

            if (session.ScannedDeliverable is Shipment)
            {
                Shipment shipment = session.ScannedDeliverable as Shipment;
                foreach (IContainer cylinder in session.ScannedPallet.Cylinder)
                {
                    shipment.RemovePickedContainer(cylinder);
                }
                shipment.RemovePickedContainer(session.ScannedPallet);
            }
            else if (session.ScannedDeliverable is Delivery)
            {
                Delivery delivery = session.ScannedDeliverable as Delivery;
                // Every item is checked for every cylinder, so a cylinder is removed from
                // whichever items list it as picked.
                foreach (Cylinder cylinder in session.ScannedPallet.Cylinder)
                {
                    foreach (DeliveryItem item in delivery.Items)
                    {
                        // The pallet is also removed after this loop, so a pallet with no
                        // cylinders is removed from the delivery items as well.
                        if (item.ContainerIsAlreadyPicked(session.ScannedPallet))
                        {
                            item.RemovePickedContainer(session.ScannedPallet);
                        }
                        if (item.ContainerIsAlreadyPicked(cylinder))
                        {
                            item.RemovePickedContainer(cylinder);
                        }
                    }
                }
                foreach (DeliveryItem item in delivery.Items)
                {
                    if (item.ContainerIsAlreadyPicked(session.ScannedPallet))
                    {
                        item.RemovePickedContainer(session.ScannedPallet);
                    }
                }
            }
            // Cleared for both deliverable kinds, and also when the deliverable is neither, as
            // long as the transaction is picking.
            session.ScannedPallet = null;
        }
    }
}
