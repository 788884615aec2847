using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Helper;

namespace Vallalor.Babel.Workflow.Helper.PO
{
    /// <summary>
    /// Stellt eine Instanz zur Bearbeitung des Delivery Document Typement UNTRACKED und seiner Operationen dar.
    /// </summary>
    public class PurchaseOrderFactory
    {
        /// <summary>
        /// The cast gives null when the deliverable is not a PurchaseOrder, and the helper then
        /// receives null.
        /// </summary>
        public static IUntrackedHelper GetInstance(IDeliverable deliverable, IUntracked untracked)
        {
            return new UntrackedPurchaseOrderHelper(deliverable as PurchaseOrder, untracked);
        } // end GetInstance
    } // end PurchaseOrderFactory
}
