/*
 * Looks up a process order by number for mass-product filling and, after a chain of checks,
 * attaches it to the session's fill batch. Each failing check shows a message and returns without
 * setting the filling's process order. The product is set on the fill batch before the
 * fill-station and best-before checks, so it stays set even when those checks fail.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FindProcessOrderOperation : Action.Operation.IWorkflowOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(string processOrderNumber)
        {
            Filling filling = new Filling();
            filling.ProcessOrderNumber = processOrderNumber;
            // The new Filling carries only the order number as the search criteria for
            // GetProcessOrders.
            filling.ProcessOrder = null;
            List<ProcessOrder> processOrders = session.GetProcessOrders(filling);
            if (processOrders == null || processOrders.Count == 0)
            {
                BabelContext.Dialog.Show(manager.GetString("FILLING_ERROR_READ_PROCESSORDER"));
                return;
            }

            // Only the first returned process order is used, both for the product and for the
            // final assignment.
            Product product = session.GetProduct(processOrders[0].MaterialNumber);
            if (!product.IsMassproduct)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("FILL_MASS_PRODUCTS_UNVALID_PRODUCT"), product.ProductNumber, processOrderNumber));
                return;
            }

            session.FillBatch.SetProduct(product);

            if (!session.FillBatch.IsSelectedProductAllowedAtFillstation)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_FILLSTATION_PRODUCT"), session.FillBatch.Product.ProductNumber, session.FillBatch.FillingStation.FillStation));
                return;
            }

            if (session.FillBatch.Product.IsBatchManaged)
            {
                // A batch-managed product needs the best-before date that SAP returned with the
                // process order.
                if (filling.BestBeforeDate == null || filling.BestBeforeDate.Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("FILLING_ERROR_BEST_BEFORE_DATE"), session.FillBatch.Product.ProductNumber));
                    return;
                }
            }

            // Reached only after every check passed.
            session.FillBatch.GetFilling().ProcessOrder = processOrders[0];
        }
    }
}
