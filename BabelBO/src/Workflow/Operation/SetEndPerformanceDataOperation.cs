/*
 * Validates a shipment's end-of-trip input, converts the date and time, and writes the end data to
 * the shipment before persisting it. Any invalid input ends the call with ArgumentException, and
 * some checks show a dialog first, so nothing is saved unless every check passes.
 */
#region Using

using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

#endregion

namespace Vallalor.Babel.Workflow.Operation
{
    public class SetEndPerformanceDataOperation
    {
        IBabelResourceManager manager = BabelContext.BabelResourceManager;
        
        public void Operate(Shipment shipment, string date, string time, decimal distance, string distanceUnit, decimal rest, string endPlant)
        {
            if (shipment == null)
            {
                throw new ArgumentException();
            }

            if (date.Equals(string.Empty))
            {
                throw new ArgumentException();
            }

            try
            {
                // The converted form replaces the entered date; a conversion failure shows a
                // format message and is rethrown as ArgumentException.
                date = StringUtil.ConvertDate(date);
            }
            catch (Exception)
            {
                BabelContext.Dialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
                throw new ArgumentException();
            }

            if (time.Equals(string.Empty))
            {
                throw new ArgumentException();
            }
            
            try
            {   
                time = StringUtil.ConvertTime(time);
            }
            catch (Exception)
            {
                BabelContext.Dialog.Show(manager.GetString("WRONG_TIME_FORMAT"));
                throw new ArgumentException();
            }

            // The end mileage must be strictly greater than the start mileage; an equal value is
            // also rejected.
            if (distance <= shipment.StartMileage)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("WRONG_END_MILEAGE"), shipment.StartMileage, distanceUnit));
                throw new ArgumentException();
            }

            if (distanceUnit.Equals(string.Empty))
            {
                BabelContext.Dialog.Show("");
                throw new ArgumentException();
            }

            // An end plant equal to the session's own plant is stored as empty.
            if (endPlant.Equals(BabelSession.Instance.Plant.Werks))
            {
                shipment.EndPlant = string.Empty;
            }
            else
            {
                shipment.EndPlant = endPlant;
            }
            shipment.EndDate = date;
            shipment.EndTime = time;
            // The end mileage entered is turned into the distance travelled, e.g. start 1200 and
            // end 1350 give 150.
            shipment.Distance = distance - shipment.StartMileage;
            shipment.DistanceUnit = distanceUnit;
            shipment.RestPeriod = rest;
            PersistenceConnection.Instance.UpdateShipment(shipment);
        }
    }
}
