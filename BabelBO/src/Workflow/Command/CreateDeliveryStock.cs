/*
 * Command capturing what is needed to create a stock delivery: supplying and receiving plant,
 * purchasing organisation and group, an empties flag, a status-change confirmation flag, and
 * vehicle and driver data. Execute forwards all of these to CreateDeliveryStockOperation.Operate.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    /// <summary>
    /// Summary description for CreateDeliveryStock.
    /// </summary>
    public class CreateDeliveryStock : ICommand
    {
        private CreateDeliveryStockOperation operation;
        private string supplyingPlant;
        private string receivingPlant;
        private string purchOrg;
        private string purchGroup;
        private string vehicleId;
        private string driverId;
        private string driverName;
        private bool isEmpties;
        private bool confirmStatusChange;

        public CreateDeliveryStock(CreateDeliveryStockOperation operation, string supplyingPlant, string receivingPlant, string purchOrg, string purchGroup, bool isEmpties, bool confirmStatusChange, string vehicleId, string driverId, string driverName)
        {
            this.operation = operation;
            this.supplyingPlant = supplyingPlant;
            this.receivingPlant = receivingPlant;
            this.purchOrg = purchOrg;
            this.purchGroup = purchGroup;
            this.vehicleId = vehicleId;
            this.driverId = driverId;
            this.driverName = driverName;
            this.isEmpties = isEmpties;
            this.confirmStatusChange = confirmStatusChange;
        }

        public void Execute()
        {
            // This order differs from the constructor's, since both flags come before the vehicle
            // and driver values here; keep both lists in line with Operate when adding a
            // parameter.
            operation.Operate(supplyingPlant, receivingPlant, purchOrg, purchGroup, isEmpties, confirmStatusChange, vehicleId, driverId, driverName);
        } 
    }
}
