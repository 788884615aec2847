/*
 * Tidies up after a delivery's items were handled, then commits the undo transaction. A selected
 * claim is detached and removed from this delivery when it is a child of it, flagged "I" and has
 * no items. Otherwise the auto service runs for the listed delivery kinds. The commit runs in
 * every case.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SyncDeliveryOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(Delivery delivery, DeliveryItemType deliveryItemType)
        {
            // The null check comes first because the other conditions read members of
            // SelectedClaim.
            if (session.SelectedClaim != null && session.SelectedClaim.ParentNumber.Equals(delivery.Number) &&
                session.SelectedClaim.UpdateFlag.Equals("I") && session.SelectedClaim.Items.Count == 0)
            {
                // ParentNumber is cleared as well, so the removed claim no longer points at this
                // delivery.
                session.SelectedClaim.ParentNumber = string.Empty;
                delivery.Claims.Remove(session.SelectedClaim);
            }
            else if (delivery.IsSdo || delivery.IsReturnEmpties || delivery.IsCashSales || delivery.IsCashSalesEc ||
                     delivery.IsClaim || delivery.IsSdoWithTransport)
            {
                AutoServiceUtil.Instance.ProcessAutoService(delivery, deliveryItemType);
            }
            PersistenceConnection.Instance.CommitUndoTransaction();
        }
    }
}
