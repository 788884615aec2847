/*
 * Decides how a scanned container is handled while delivering goods. Online, transaction
 * eligibility comes from the base class container-state check; offline, a non-empty picking number
 * is enough. Adding a container as extra load may ask the user, checks availability and then
 * defers to the base class, aborting with ActionAbortedException wherever the extra load is
 * refused.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Session.Http;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
	public class DeliveringDeliverHelper : ADeliveringDeliverHelper
	{
        private BabelSession session = BabelSession.Instance;

        public DeliveringDeliverHelper(Delivery delivery, IContainer container) : base(delivery, container, DeliveryItemType.AnyDeliver)
		{
        }

        public override bool IsForTransaction()
		{
            if (session.BabelIsOnline)
                return CheckContainerState(DeliveryItemType.AnyDeliver);
            else
            {
                // Offline, only the picking number is consulted.
                if (container.PickingNumber.Equals(string.Empty))
                    return false;
                else
                    return true;
            }
		}

		public override void AddContainerAsExtraload()
		{
			if (AllowsContainerAsExtraLoad())
			{
				CheckExtraLoadStorageLocation();

                

                // A new Delivery skips the dialog and counts as Yes; other deliverables ask the
                // user.
                BabelDialogResult result = ( Deliverable is Delivery && (Deliverable as Delivery).IsNew ) ? BabelDialogResult.Yes : ShowNotNeededDialog(containerItemMapping.ExtraLoad);

                if (result == BabelDialogResult.No)
					throw new ActionAbortedException();

                // Availability is checked before the base class adds the container, so a failing
                // check stops the add.
                session.CheckAvailability(containerItemMapping);

				base.AddContainerAsExtraload();
			}
			else
			{
				// Extra load is not allowed here: the user is informed, then the action aborts.
				ShowNotNeededInformation(containerItemMapping.ExtraLoad);
				throw new ActionAbortedException();
			}
		}
	}
}
