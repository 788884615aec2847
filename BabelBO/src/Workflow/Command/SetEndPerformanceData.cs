/*
 * Captures a shipment's end performance values (date, time, distance with its unit, rest and end
 * plant) and hands them to the operation when Execute runs. Date and time stay strings and are not
 * parsed here.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SetEndPerformanceData : ICommand
    {
        private SetEndPerformanceDataOperation operation;

        private string date;

        private string time;

        private decimal distance;

        private string distanceUnit;

        private decimal rest;

        private string endPlant;

        private Shipment shipment;

        public SetEndPerformanceData(SetEndPerformanceDataOperation operation, string date, string time, decimal distance, string distanceUnit, decimal rest, string endPlant, Shipment shipment)
        {
            this.operation = operation;
            this.date = date;
            this.time = time;
            this.distance = distance;
            this.distanceUnit = distanceUnit;
            this.shipment = shipment;
            this.rest = rest;
            this.endPlant = endPlant;
        }

        public void Execute()
        {
            // Operate takes the shipment first, unlike the constructor, which takes it last; the
            // other values keep their order.
            operation.Operate(shipment, date, time, distance, distanceUnit, rest, endPlant);
        }
    }
}
