/*
 * Delivery helper for stock items. Offline it always accepts the transaction; online it checks the
 * container's state first. Adding a container as extra load is allowed only after the
 * storage-location and availability checks pass; otherwise the user is told it is not needed and
 * the action is aborted.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    internal class DeliveringStockHelper : ADeliveringDeliverHelper
    {
        private BabelSession session = BabelSession.Instance;

        public DeliveringStockHelper(Delivery delivery, IContainer container)
            : base(delivery, container, DeliveryItemType.Stock)
        {
        }

        public override Boolean IsForTransaction()
        {
            // Offline the state check is skipped, so the helper is always used; online it is used
            // only when CheckContainerState accepts stock.
            return (!session.BabelIsOnline || CheckContainerState(DeliveryItemType.Stock));
        }

        public override void AddContainerAsExtraload()
        {
            if (AllowsContainerAsExtraLoad())
            {
                // Both checks run before base.AddContainerAsExtraload, so a failing check stops
                // the container from being added.
                CheckExtraLoadStorageLocation();
                session.CheckAvailability(containerItemMapping);
                base.AddContainerAsExtraload();
            }
            else
            {
                ShowNotNeededInformation(containerItemMapping.ExtraLoad);
                // Thrown after the information is shown, so the calling workflow stops this
                // action.
                throw new ActionAbortedException();
            }
        }
    }
}
