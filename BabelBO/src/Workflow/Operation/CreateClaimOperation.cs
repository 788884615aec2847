/*
 * Creates or selects a claim under the session's selected delivery. An empty number or reason is
 * rejected. So is a number already used by a complete delivery of the scanned offline ticket or by
 * a claim of another delivery. A matching claim of the selected delivery is reused with the new
 * reason. Otherwise a new claim is copied from the selected delivery. Either way the result
 * becomes session.SelectedClaim.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	public class CreateClaimOperation
	{
		private BabelSession session = BabelSession.Instance;

		public void Operate(string number, string reason, string deliveryType)
		{
			if (number.Equals(string.Empty))
				throw new EmptyDeliveryNumberException();

			if (reason.Equals(string.Empty))
				throw new EmptyDeliveryReasonException();

			foreach (Delivery d in session.ScannedOfflineTicket.CompleteDeliveries)
			{
				if (d.Number.Equals(number))
					throw new DeliveryNumberAlreadyExistsException();

				// Claims of the selected delivery are skipped here because a match among them is
				// reused below instead of rejected.
				if (d != session.SelectedDelivery)
					foreach (Delivery claim in d.Claims)
					{
						if (claim.Number.Equals(number))
							throw new DeliveryNumberAlreadyExistsException();
					}
			}
			foreach (Delivery d in session.SelectedDelivery.Claims)
			{
				if (d.Number.Equals(number))
				{
					//claim already exists
					d.OrderReason = reason;
					session.SelectedClaim = d;
					return;
				}
			}

			Delivery delivery = new Delivery();
			delivery.Number = number;
			delivery.DeliveryType = deliveryType;
			// The claim is added to the parent's list before its fields are set; the list holds
			// the same object, so the later assignments still show there.
			session.SelectedDelivery.Claims.Add(delivery);
			delivery.BuKrs = session.SelectedDelivery.BuKrs;
			delivery.DeliveryDate = session.SelectedDelivery.DeliveryDate;
			delivery.OrderReason = reason;
			delivery.ShipToCustomer = session.SelectedDelivery.ShipToCustomer;
			delivery.ShipToParty = session.SelectedDelivery.ShipToParty;
			delivery.SoldToCustomer = session.SelectedDelivery.SoldToCustomer;
			delivery.SoldToParty = session.SelectedDelivery.SoldToParty;
			// Spart is copied from the parent only while the DELIVER_ON_SPART_LEVEL parameter is
			// off.
			if (!session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
				delivery.Spart = session.SelectedDelivery.Spart;
			delivery.Status = session.SelectedDelivery.Status;
			// This flag, together with ParentNumber, is what SyncDeliveryOperation checks to drop
			// a claim that ended up with no items.
			delivery.UpdateFlag = "I";
			delivery.VkBur = session.SelectedDelivery.VkBur;
			delivery.VkOrg = session.SelectedDelivery.VkOrg;
			delivery.VStel = session.SelectedDelivery.VStel;
			delivery.VtWeg = session.SelectedDelivery.VtWeg;
			delivery.ParentNumber = session.SelectedDelivery.Number;
			delivery.SapMaxItemNumber = string.Empty;
			delivery.CustomerOrderDate = string.Empty;
			delivery.CustomerOrderNumber = string.Empty;
			delivery.TransportVehicleId = session.SelectedDelivery.TransportVehicleId;
			delivery.TransportDriverId = session.SelectedDelivery.TransportDriverId;
			delivery.TransportDriverName = session.SelectedDelivery.TransportDriverName;
			session.SelectedClaim = delivery;
		}
	}
}
