/*
 * Builds a new stock-type Delivery from the plants, purchasing data, empties flags and transport
 * data passed in. It resolves the ship-to customer and storage-location data through the session,
 * copies two flags from the receiving plant, and stores the delivery as the session's selected
 * delivery. Lookup failures become ActionAbortedException, except a null customer, which raises
 * InvalidCustomerNumberException.
 */
using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Helper class for creating delivering occurrences of stock.
    /// The validation, whether the user has confirmed status changes, are not done here,
    /// they are done through the work flow externally.
    /// </summary>
    public class CreateDeliveryStockOperation
    {
        BabelSession session = BabelSession.Instance;
        IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(string supplyingPlant, string receivingPlant, string purchOrg,
        string purchGroup, bool isEmpties, bool confirmStatusChange, string vehicleId, string driverId, string driverName)
        {
            Delivery delivery = new Delivery();
            delivery.Number = ".";
            delivery.BuKrs = session.User.CompanyCode;
            delivery.DeliveryType = Delivery.LfArtStock;
            delivery.VStel = supplyingPlant;
            delivery.VkOrg = purchOrg;
            delivery.EkGrp = purchGroup;
            delivery.IsEmptiesStock = isEmpties;
            delivery.EmptiesStockConfirmStatusChange = confirmStatusChange;
            delivery.TransportVehicleId = vehicleId;
            delivery.TransportDriverId = driverId;
            delivery.TransportDriverName = driverName;

            // The receiving plant serves as the ship-to party. The customer lookup below uses it
            // together with the stock DeliveryType, so DeliveryType must already be set.
            delivery.ShipToParty = receivingPlant;

            try
            {
                delivery.ShipToCustomer = session.GetCustomer(delivery.ShipToParty, string.Empty, delivery.DeliveryType);
            }
            catch (InvalidCustomerNumberException)
            {
                throw new ActionAbortedException();
            }
            catch (WasConnectionErrorException)
            {
                throw new ActionAbortedException();
            }
            //Liefer nach kann im Stock nicht null sein!
            if (delivery.ShipToCustomer == null)
            {
                // A stock delivery may not have a null ship-to customer, so this case is reported
                // with a message instead of a silent abort.
                throw new InvalidCustomerNumberException(manager.GetString("ERROR_NO_SHIP_TO_PARTY"));
            }

            try
            {
                // The whole delivery is passed here, with ShipToCustomer already set. An exception
                // of any type becomes ActionAbortedException.
                delivery.StLocDeterminator = session.GetStLocData(delivery);
            }
            catch
            {
                throw new ActionAbortedException();
            }

            // The first plant whose Werks equals receivingPlant supplies both flags. If no plant
            // matches, the flags keep their defaults.
            foreach (Plant p in session.PlantList)
            {
                if (p.Werks.Equals(receivingPlant))
                {
                    delivery.DePalletSto = p.DePalletSto;
                    delivery.GmTestersSto = p.GmTesters;
                    break;
                }
            }

            session.SelectedDelivery = delivery;
        }
    }
}
