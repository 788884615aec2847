/*
 * Finishes a purchase order in order: it completes sorting with the order's stock correction
 * movement, completes toll manufacturing, then unlocks all. A false result throws
 * ActionAbortedException, and UnlockAll is then skipped.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    internal class CompleteTollmanufactoringOperation
    {

        private BabelSession session = BabelSession.Instance;

        internal void Operate(PurchaseOrder purchaseOrder)
        {
            session.CompleteSorting(purchaseOrder.StockCorrectionMvt);
            if (!session.CompleteTollManufacturing(purchaseOrder, null))
                throw new ActionAbortedException();
            session.UnlockAll();
        }
        
    }
}
