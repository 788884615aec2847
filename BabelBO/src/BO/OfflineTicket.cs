/*
 * Holds the state of one offline work session: an optional shipment, a separate list of loose
 * deliveries, the chosen plant and its werks, the user, and a container id creator tied to one
 * fixed ticket number. Most queries go through CompleteDeliveries, which merges the shipment's
 * deliveries with the loose ones. As a result, open-delivery checks, header-text collection and
 * header-text setup all cover both sources. Setting User also updates the BabelSession singleton,
 * and setting Plant copies its Werks, so these setters do more than store a field.
 */
namespace Vallalor.Babel.BO
{
    #region Using

    using System.Collections.Generic;
    using Vallalor.Babel.Session;

    #endregion

    public class OfflineTicket
    {
        #region Fields

        /// <summary>
        /// The ticket number never changes; the creator's initializer and the ContainerIdCreator
        /// setter both pass it on, so created container ids share it.
        /// </summary>
        private const string offlineTicketNumber = "1";

        private Shipment shipment;
        private User user;
        private Plant plant;
        private List<Delivery> deliveries = new List<Delivery>();
        private string werks = string.Empty;
        private ContainerIdCreator containerIdCreator = new ContainerIdCreator(offlineTicketNumber);

        #endregion Fields

        #region Constructors

        public OfflineTicket()
        {
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Stays true until a non-null Plant is assigned; setting a user or adding deliveries does
        /// not change it.
        /// </summary>
        public bool IsInitial
        {
            get
            {
                return (Plant == null);
            }
        }

        public List<Delivery> Deliveries
        {
            get
            {
                return this.deliveries;
            }

            set
            {
                this.deliveries = value;
            }
        }

        /// <summary>
        /// Builds a new list on every read, with the shipment's deliveries first and then the loose
        /// ones, so adding to the result leaves the ticket unchanged. No duplicate check is made
        /// between the two sources.
        /// </summary>
        public List<Delivery> CompleteDeliveries
        {
            get
            {
                List<Delivery> list = new List<Delivery>();

                if (this.shipment != null)
                {
                    list.AddRange(this.shipment.Deliveries);
                }

                list.AddRange(this.Deliveries);
                return list;
            }
        }

        public bool HasOpenDeliveries
        {
            get
            {
                foreach (Delivery del in this.CompleteDeliveries)
                {
                    if (del.IsOpen)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public Shipment Shipment
        {
            get
            {
                return this.shipment;
            }

            set
            {
                this.shipment = value;
            }
        }

        public bool HasShipment
        {
            get
            {
                return this.shipment != null;
            }
        }

        public string OfflineTicketNumber
        {
            get
            {
                return offlineTicketNumber;
            }
        }

        public User User
        {
            get
            {
                return this.user;
            }

            set
            {
                this.user = value;
                // Only a non-null user is pushed to the session, so assigning null clears this
                // ticket's user but leaves the session's user as it was.
                if (this.user != null)
                {
                    BabelSession.Instance.User = value;
                }
            }
        }

        public Plant Plant
        {
            get
            {
                return this.plant;
            }

            set
            {
                this.plant = value;

                // Assigning null keeps Werks at the previous plant's value.
                if (this.plant != null)
                {
                    this.Werks = this.plant.Werks;
                }
            }
        }

        public string Werks
        {
            get
            {
                return this.werks;
            }

            set
            {
                this.werks = value;
            }
        }

        public ContainerIdCreator ContainerIdCreator
        {
            get
            {
                return this.containerIdCreator;
            }

            set
            {
                this.containerIdCreator = value;
                // Keeps any assigned creator aligned with this ticket's number, overwriting
                // whatever number it carried.
                if (this.containerIdCreator != null)
                {
                    this.containerIdCreator.OfflineTicketNumber = this.OfflineTicketNumber;
                }
            }
        }


        public List<DeliveryHeaderTextLine> DeliveryHeaderTextLines
        {
            get
            {
                // Concatenates each delivery's AllHeaderTextLines in CompleteDeliveries order,
                // rebuilt on each read.
                List<DeliveryHeaderTextLine> lines = new List<DeliveryHeaderTextLine>();
                foreach (Delivery del in this.CompleteDeliveries)
                {
                    lines.AddRange(del.AllHeaderTextLines);
                }
                return lines;
            }
        }
        #endregion Public properties

        #region Public methods

        public void AddDelivery(Delivery delivery)
        {
            if (delivery == null)
            {
                return;
            }

            // Replaces a loose delivery with the same Number rather than adding a second one; only
            // the loose list is searched, not the shipment's. The break stops enumeration right
            // after Remove, which would otherwise invalidate the enumerator.
            foreach (Delivery del in this.Deliveries)
            {
                if (del.Number.Equals(delivery.Number))
                {
                    this.Deliveries.Remove(del);
                    break;
                }
            }

            this.Deliveries.Add(delivery);
        }

        public List<Delivery> GetOpenDeliveries2Close()
        {
            List<Delivery> closeableDeliveries = new List<Delivery>();

            foreach (Delivery del in this.CompleteDeliveries)
            {
                if (!del.IsOpen)
                {
                    continue;
                }

                foreach (DeliveryItem item in del.Items)
                {
                    // An open delivery qualifies as soon as one item has picked or delivered
                    // containers, or is outbound while the delivery carries a non-empty
                    // ShipmentNumber. For example, items with (0 picked, 0 delivered, not
                    // outbound) and then (2 picked) add the delivery once, at the second item, and
                    // the break prevents adding it again.
                    if (item.PickedContainerCount > 0 || item.DeliveredContainerCount > 0
                        || (item.IsOutbound && !del.ShipmentNumber.Equals(string.Empty)))
                    {
                        closeableDeliveries.Add(del);
                        break;
                    }
                }
            }

            return closeableDeliveries;
        }
        /// <summary>
        /// Unlike GetOpenDeliveries2Close, applies no item condition: every open delivery from both
        /// sources is returned.
        /// </summary>
        public List<Delivery> GetOpenDeliveries()
        {
            List<Delivery> allOpenDeliveries = new List<Delivery>();
          
            foreach (Delivery del in this.CompleteDeliveries)
            {
                if (del.IsOpen)
                {
                    allOpenDeliveries.Add(del);
                }
            }
            return allOpenDeliveries;
        }


        public void InitDeliveryHeaderTexts(List<DeliveryHeaderTextLine> deliveryHeaderTextLines)
        {

            foreach (Delivery del in this.CompleteDeliveries)
            {
                // Each delivery gets a new header text built from the whole shared line list and
                // its own Number, replacing any previous one.
                del.HeaderText = new DeliveryHeaderText(deliveryHeaderTextLines, del.Number);
            }
        }
        #endregion Public methods
    }
}
