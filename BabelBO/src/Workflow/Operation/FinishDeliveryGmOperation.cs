/*
 * Builds a goods movement from a finished delivery and hands it to the session's CompleteSorting.
 * A cost-center delivery gets a CostcenterMovement on its cost center id with one issue/receipt
 * number pair. Any other delivery gets a ProductionOrderMovement on its production order with a
 * second pair. Tracked items add their delivered containers, and untracked items add their
 * untracked entries.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FinishDeliveryGmOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(Delivery delivery)
        {
            var numberGoodsReceipt = string.Empty;
            var numberGoodsIssue = string.Empty;
            IGoodsMovement movement = null;
            //Prepare the goods movement object
            if (delivery.IsCostCenter)
            {
                numberGoodsIssue = "201";
                numberGoodsReceipt = "202";
                movement = new CostcenterMovement(numberGoodsIssue, delivery.Costcenter.Id);
            }
            else
            {
                numberGoodsIssue = "261";
                numberGoodsReceipt = "262";
                movement = new ProductionOrderMovement(numberGoodsIssue, delivery.ProductionOrder);
            }

            // Add the items to the goods movement
            foreach (DeliveryItem item in delivery.Items)
            {
                // Before each item's entries are added, the movement number switches between the
                // issue and receipt numbers.
                if (item.IsAnyDeliver || item.IsService)
                    movement.Number = numberGoodsIssue;
                else
                    movement.Number = numberGoodsReceipt;

                if (item.IsTracked)
                {
                    foreach (IContainer cntr in item.DeliveredContainer)
                    {
                        movement.Add(cntr);
                    }
                }
                else
                {
                    foreach (IUntracked unt in item.Untracked)
                    {
                        // Quantity is overwritten with the delivered quantity, and the unit with
                        // the product's sales unit when a product is set.
                        unt.Quantity = unt.QuantityDelivered;

                        if (unt.Product != null) { unt.Unit = unt.Product.SalesUnit; }
                        movement.AddUntracked(unt, unt.BatchNumber);

                    }

                }

            }

            // Whatever the last item chose, the movement leaves with the issue number and with the
            // customer order number as header text.
            movement.Number = numberGoodsIssue;
            movement.HeaderText = delivery.CustomerOrderNumber;

            session.CompleteSorting(movement);
        }
    }
}
