/*
 * Picks a delivery online through the session, using PickOnlineDelivery4P2P when the delivery is
 * IsStock or IsStockCC and PickOnlineDelivery otherwise. A failed pick ends in
 * ActionAbortedException.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FinishNewDeliveryPickOperation
    {
        #region PrivateMemebers

        private BabelSession session = BabelSession.Instance;

        #endregion // PrivateMemebers

        #region Methods

        public void Operate(Delivery delivery)
        {
            bool picked = false;
            delivery.SetNewNumber();
            if (delivery.IsStock || delivery.IsStockCC)
            {
                picked = session.PickOnlineDelivery4P2P(delivery);
            }
            else
            {
                picked = session.PickOnlineDelivery(delivery);
            }
            // The new number is reset before the result is checked, so a failed pick still undoes
            // it before the action aborts.
            delivery.ResetNewNumber();
            if (!picked)
            {
                throw new ActionAbortedException();
            }
        }

        #endregion // Methods
    }
}
