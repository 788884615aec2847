/*
 * Decides, for one purchase order, whether an untracked quantity of a product can be taken, and
 * books it onto the matching order items. UntrackedNeeded compares the quantity with what is still
 * open on items with the same material number. Extra load is never allowed, so
 * AddUntrackedAsExtraload does nothing.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Helper.PO
{
    public class UntrackedPurchaseOrderHelper : AUntrackedHelper
    {
        PurchaseOrder purchaseOrder = null;
        IUntracked untracked = null;
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="purchaseOrder"></param>
        /// <param name="untracked"></param>
        public UntrackedPurchaseOrderHelper(PurchaseOrder purchaseOrder, IUntracked untracked)
        {
            this.purchaseOrder = purchaseOrder;
            this.untracked = untracked;
        }

        public override IDeliverable Deliverable
        {
            get { return purchaseOrder; }
        }

        public override IUntracked Untracked
        {
            get { return untracked; }
        }

        public override bool UntrackedNeeded()
        {
            decimal purchaseOrderQty = 0;
            // A negative quantity returns true at once, without looking at the items.
            if (untracked.Quantity < 0)
            {
                // untrackedNeeded if quantity is negative
                return true;
            }
            foreach (PurchaseOrderItem item in purchaseOrder.Items)
            {
                if (item.MatNr.Equals(untracked.ProductNumber))
                {
                    // Sums ordered minus actual over every item with a matching material. For
                    // example, items with 10 ordered and 4 actual and with 5 ordered and 5 actual
                    // give 6; a quantity of 6 returns true and 7 returns false.
                    purchaseOrderQty += item.QuantityOrdered - item.QuantityActual;
                }
            }
            if (untracked.Quantity <= purchaseOrderQty)
            {
                // untrackedNeeded if quantity is less or even to remaining quantity
                return true;
            }
            return false;
        }

        public override bool AllowsUntrackedAsExtraLoad()
        {
            return false;
        }

        public override void AddUntrackedAsExtraload()
        {
            // nothing to do
        }

        public override void AddUntracked()
        {
            foreach (PurchaseOrderItem item in purchaseOrder.Items)
            {
                if (item.MatNr.Equals(untracked.ProductNumber))
                {
                    // Each matching item takes the untracked quantity in turn.
                    item.AddPickedUntracked(untracked);
                }
                // Checked after every item, matching or not; once untracked.Quantity is zero, the
                // loop stops and later items are skipped.
                if (untracked.Quantity == 0)
                {
                    break;
                }
            }
        }
    }
}
