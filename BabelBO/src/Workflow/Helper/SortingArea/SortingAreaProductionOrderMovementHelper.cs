/*
 * Specializes the online-delivery sorting area helper: the constructor passes its arguments
 * unchanged to the base, and the override marks positions as production orders.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    internal class SortingAreaProductionOrderMovementHelper : ASortingAreaOnlineDeliveryHelper
    {
		public SortingAreaProductionOrderMovementHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn)
			: base(container, sortingArea, externalReturn)
		{
        }

		protected override void SetPositionType()
		{
			// This assignment is the only behaviour the class adds to its base.
			type = ContainerListPositionType.ProductionOrder;
		}
	}
}
