/*
 * Command that captures a shipment together with a start date, time, distance and distance unit.
 * On Execute it hands them to the operation, with the shipment first. The values are stored and
 * passed on exactly as given, without any checks.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    public class SetStartPerformanceData : ICommand
    {

        private SetStartPerformanceDataOperation operation;
        private string date;
        private string time;
        private decimal distance;
        private string distanceUnit;
        private Shipment shipment;

        public SetStartPerformanceData(SetStartPerformanceDataOperation operation, string date,
            string time, decimal distance, string distanceUnit, Shipment shipment)
        {
            this.operation = operation;
            this.date = date;
            this.time = time;
            this.distance = distance;
            this.distanceUnit = distanceUnit;
            this.shipment = shipment;
        }

        public void Execute()
        {
            this.operation.Operate(this.shipment, this.date, this.time, this.distance,
                this.distanceUnit);
        }
    }
}
