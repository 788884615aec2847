/*
 * Adds a scanned shipment or delivery number to the session's scanned offline ticket, or removes
 * it on confirmation. Operate picks the unloading path or the loading path. Unloading looks the
 * number up as an unloading document in internal shipment format. Loading tries a shipment first,
 * then a delivery. Rejected scans end in a message dialog rather than an exception. The ticket
 * holds one shipment and a list of deliveries. Rescanning an entry asks whether to remove it, and
 * a different shipment asks whether to replace the current one.
 */
using System.Collections.Generic;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ScanForOfflineTicketOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(string number, bool forUnloading)
        {
            if (forUnloading)
                this.ForUnloading(number);
            else
                this.ForLoading(number);
        }

        public void ForUnloading(string number)
        {
            // One lookup returns either kind; a null result leaves the ticket unchanged with no
            // message. Unlike loading, this path checks neither plant nor pick status.
            IDeliverable deliverable = session.GetUnloadingDoc(StringUtil.ConvertShipmentNumberToInternalFormat(number));
            if (deliverable != null)
            {
                if (deliverable is Shipment)
                {
                    Shipment ship = deliverable as Shipment;
                    // The ticket has a single shipment slot: the same shipment again offers
                    // removal, a different one offers replacement.
                    if (session.ScannedOfflineTicket.Shipment != null)
                    {
                        if (session.ScannedOfflineTicket.Shipment.Number.Equals(ship.Number))
                            this.ShowRemoveShipmentDialog(ship);
                        else
                            this.ShowReplaceShipmentDialog(ship);
                    }
                    else
                        session.ScannedOfflineTicket.Shipment = ship;
                }
                else if (deliverable is Delivery)
                {
                    Delivery delivery = deliverable as Delivery;
                    // A delivery that belongs to a shipment is never added on its own; the user is
                    // told which shipment it is part of.
                    if (!delivery.ShipmentNumber.Equals(string.Empty))
                        DeliveryIsPartOfShipment(delivery.Number, delivery.ShipmentNumber);
                    else
                    {
                        // Matching by number means a second scan of a delivery already on the
                        // ticket offers removal instead of adding a duplicate.
                        foreach (Delivery d in session.ScannedOfflineTicket.Deliveries)
                        {
                            if (d.Number.Equals(delivery.Number))
                            {
                                this.ShowRemoveDeliveryDialog(d);
                                return;
                            }
                        }
                        session.ScannedOfflineTicket.Deliveries.Add((Delivery)deliverable);
                        // The added delivery records the number of the ticket it was added to.
                        delivery.OfflineTicketNumber = session.ScannedOfflineTicket.OfflineTicketNumber;
                    }
                }
            }
        }

        public void ForLoading(string number)
        {
            // The number is tried as a shipment first; the delivery lookup below runs only when no
            // shipment is found.
            IDeliverable deliverable = session.GetShipment(number, "X", true);
            if (deliverable != null)
            {
                Shipment ship = deliverable as Shipment;
                // Every delivery of the shipment must pass. The scan stops at the first one from
                // another plant, one already updated, or one that is neither picked, picked for
                // shipment, a claim nor loaded. That delivery's message is shown and the shipment
                // is not added.
                foreach (Delivery d in ship.Deliveries)
                {
                    if (this.IsFittingVstel(d))
                    {
                        if (d.IsUpdated)
                        {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), d.Number));
                            return;
                        }
                        if (!d.IsPicked && !d.IsPicked4Shipment && !d.IsClaim && !d.IsLoaded)
                        {
                            this.DeliverableNotPicked(d.Number);
                            return;
                        }
                    }
                    else
                        return;
                }
                // Reached only when all deliveries passed, which includes a shipment with no
                // deliveries.
                if (session.ScannedOfflineTicket.Shipment != null)
                {
                    if (session.ScannedOfflineTicket.Shipment.Number.Equals(ship.Number))
                        this.ShowRemoveShipmentDialog(ship);
                    else
                        this.ShowReplaceShipmentDialog(ship);
                }
                else
                    session.ScannedOfflineTicket.Shipment = ship;
            }
            else
            {
                deliverable = session.GetDelivery(number, "X", false);
                Delivery delivery = deliverable as Delivery;
                if (delivery != null)
                {
                    // Same rule as unloading: a delivery inside a shipment must be scanned through
                    // its shipment.
                    if (!delivery.ShipmentNumber.Equals(string.Empty))
                        this.DeliveryIsPartOfShipment(delivery.Number, delivery.ShipmentNumber);
                    else
                    {
                        // IsFittingVstel has already shown the wrong-plant message, so only return
                        // here.
                        if(!IsFittingVstel(delivery))
                            return;

                        if (delivery.IsUpdated)
                        {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), delivery.Number));
                            return;
                        }

                        // For a single delivery the pick check does not accept IsPicked4Shipment,
                        // unlike the shipment loop above.
                        if (!delivery.IsPicked && !delivery.IsLoaded && !delivery.IsClaim)
                        {
                            this.DeliverableNotPicked(deliverable.Number);
                            return;
                        }

                        // Duplicate check by number, as on unloading: a rescan offers removal.
                        foreach (Delivery d in session.ScannedOfflineTicket.Deliveries)
                        {
                            if (d.Number.Equals(delivery.Number))
                            {
                                this.ShowRemoveDeliveryDialog(d);
                                return;
                            }
                        }
                        session.ScannedOfflineTicket.Deliveries.Add((Delivery)deliverable);
                        delivery.OfflineTicketNumber = session.ScannedOfflineTicket.OfflineTicketNumber;
                    }
                }
            }
        }

        private void DeliveryIsPartOfShipment(string number, string shipmentNumber)
        {
            BabelContext.Dialog.Show(string.Format(manager.GetString("DELIVERY_PART_OF_SHIPMENT"), number, shipmentNumber));
        }

        private void ShowReplaceShipmentDialog(Shipment shipment)
        {
            // The message gets the current shipment number first and the scanned one second; only
            // Yes replaces, any other answer keeps the current shipment.
            var result = BabelContext.Dialog.Show(string.Format(manager.GetString("SHIPMENT_ALREADY_LOADED"),session.ScannedOfflineTicket.Shipment.Number,shipment.Number),string.Empty, BabelMessageBoxButtons.YesNo);
            switch (result)
            {
                case BabelDialogResult.Yes:
                    session.ScannedOfflineTicket.Shipment = shipment;
                    break;
                case BabelDialogResult.No:
                    break;
            }
        }

        public void ShowRemoveDeliveryDialog(Delivery delivery)
        {
            // Removal is by reference, so the instance taken from the ticket list must be passed,
            // as both callers here do.
            var result = BabelContext.Dialog.Show(string.Format(manager.GetString("DELIVERY_ALREADY_LOADED"), delivery.Number), string.Empty, BabelMessageBoxButtons.YesNo);
            switch (result)
            {
                case BabelDialogResult.Yes:
                    session.ScannedOfflineTicket.Deliveries.Remove(delivery);
                    break;
                case BabelDialogResult.No:
                    break;
            }
        }

        private void ShowRemoveShipmentDialog(Shipment shipment)
        {
            // Yes empties the ticket's shipment slot; any other answer leaves it.
            var result = BabelContext.Dialog.Show(string.Format(manager.GetString("SHIPMENT_ALREADY_LOADED_SAME"), shipment.Number), string.Empty, BabelMessageBoxButtons.YesNo);
            switch (result)
            {
                case BabelDialogResult.Yes:
                    session.ScannedOfflineTicket.Shipment = null;
                    break;
                case BabelDialogResult.No:
                    break;
            }
        }

        protected void DeliverableNotPicked(string number)
        {
            BabelContext.Dialog.Show(string.Format(manager.GetString("DELIVERABLE_NOT_PICKED"), number));
        }

        protected void DeliverableNotUpdated(string number)
        {
            BabelContext.Dialog.Show(string.Format(manager.GetString(""), number));
        }

        /// <summary>
        /// Compares delivery.VStel with session.Plant.Werks and shows the error itself on mismatch,
        /// so callers only need to return on false.
        /// </summary>
        private bool IsFittingVstel(Delivery delivery)
        {
            if(!delivery.VStel.Equals(session.Plant.Werks))
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_WRONG_PLANT_LOADING"), delivery.Number, delivery.VStel));
                return false;
            }
 	        return true;
        }
    }
}
