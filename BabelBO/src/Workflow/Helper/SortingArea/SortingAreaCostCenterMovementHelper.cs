using System.Linq;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    /// <summary>
    /// Helper class for returns from the online area for a cost center movement
    /// </summary>
    class SortingAreaCostCenterMovementHelper : ASortingAreaOnlineDeliveryHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SortingAreaCostCenterMovementHelper(Babel.BO.ContainerListPosition container, Babel.Process.SortingArea sortingArea, Babel.BO.ExternalReturn externalReturn) : base(container, sortingArea, externalReturn)
        { 
        }

        /// <summary>
        /// Sets the container list position type to CostCenter
        /// </summary>
        protected override void SetPositionType()
        {
            // Returns handled by this helper are marked as a cost center movement, so they are
            // booked against a cost center and not as a delivery.
            this.type = Babel.BO.ContainerListPositionType.CostCenter;
        }
    }
}
