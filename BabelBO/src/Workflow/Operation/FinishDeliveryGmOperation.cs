using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Books a delivered goods movement against a cost centre or production order and completes
    /// sorting.
    /// </summary>
    public class FinishDeliveryGmOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(Delivery delivery)
        {
            var numberGoodsIssue = string.Empty;
            var numberGoodIssueCostcenter = string.Empty;
            IGoodsMovement movement = null;
            //Prepare the goods movement object
            if (delivery.IsCostCenter)
            {
                // Cost centre movements use 201 for issue and 202 for the reverse. Production
                // orders use 261 and 262.
                numberGoodIssueCostcenter = "201";
                numberGoodsIssue = "202";
                movement = new CostcenterMovement(numberGoodIssueCostcenter, delivery.Costcenter.Id);
            }
            else
            {
                numberGoodIssueCostcenter = "261";
                numberGoodsIssue = "262";
                movement = new ProductionOrderMovement(numberGoodIssueCostcenter, delivery.ProductionOrder);
            }

            // Add the items to the goods movement
            foreach (DeliveryItem item in delivery.Items)
            {
                // Delivered items and services take the issue number, the rest the reverse one.
                // Whatever number the last item set is overwritten before completion.
                if (item.IsAnyDeliver || item.IsService)
                    movement.Number = numberGoodIssueCostcenter;
                else
                    movement.Number = numberGoodsIssue;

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
                        // Quantity booked is the delivered quantity. The product's sales unit
                        // overrides the unit when a product is attached.
                        unt.Quantity = unt.QuantityDelivered;

                        if (unt.Product != null) { unt.Unit = unt.Product.SalesUnit; }
                        movement.AddUntracked(unt, unt.BatchNumber);

                    }

                }

            }

            // The header always carries the issue number, whatever the last item set.
            movement.Number = numberGoodIssueCostcenter;
            movement.HeaderText = delivery.CustomerOrderNumber;

            session.CompleteSorting(movement);
        }
    }
}
