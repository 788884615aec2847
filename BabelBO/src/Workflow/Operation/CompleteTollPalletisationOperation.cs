/*
 * Completes a toll-manufacturing palletisation for a purchase order in a fixed order. It completes
 * sorting with the order's stock correction movement, attaches the cylinders to the pallet,
 * completes toll manufacturing and unlocks all containers. When both a pallet and cylinders were
 * given, it then reloads the purchase order and makes it the session's scanned deliverable.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using System.Collections.Generic;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    class CompleteTollPalletisationOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(PurchaseOrder purchaseOrder, Pallet pallet, List<Cylinder> cylinders)
        {
            session.CompleteSorting(purchaseOrder.StockCorrectionMvt);

            if (pallet != null && cylinders != null)
            {
                foreach (Cylinder cylinder in cylinders)
                {
                    pallet.Cylinder.Add(cylinder);
                }
            }

            // A false result throws before UnlockAll, so the locks stay in place and no purchase
            // order is reloaded.
            if (!session.CompleteTollManufacturing(purchaseOrder, pallet))
            {
                throw new ActionAbortedException();
            }

            // unlock all containers
            session.UnlockAll();

            if (pallet != null && cylinders != null)
            {
                // The order is reloaded by number and date; no result raises
                // LoadPickableException.
                PurchaseOrder po = session.GetPurchaseOrder(purchaseOrder.Number, purchaseOrder.Date);
                if (po == null)
                {
                    throw new LoadPickableException();
                }
                po.RefDocNo = purchaseOrder.RefDocNo;
                // The selected item is found again on the reloaded order by item number.
                if (purchaseOrder.SelectedItem != null)
                {
                    foreach (PurchaseOrderItem item in po.Items)
                    {
                        if (item.ItemNumber.Equals(purchaseOrder.SelectedItem.ItemNumber))
                        {
                            po.SelectedItem = item;
                            break;
                        }
                    }
                }
                // sync product values
                foreach (PurchaseOrderItem pItem in purchaseOrder.Items)
                {
                    // Only batch-managed products carry their charge and expire date over, to the
                    // first reloaded item with the same item number.
                    if (pItem.Product.IsBatchManaged)
                    {
                        foreach (PurchaseOrderItem item in po.Items)
                        {
                            if (item.ItemNumber.Equals(pItem.ItemNumber))
                            {
                                item.Charge = pItem.Charge;
                                item.ExpireDate = pItem.ExpireDate;
                                break;
                            }
                        }
                    }
                }
                session.ScannedDeliverable = po;
            }
        }
    }
}
