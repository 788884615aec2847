/*
 * Picking helper for unloading, where the deliverable is an UnloadCollection. Containers are added
 * to and removed from that collection, and extra loads are always accepted and handled as plain
 * adds. The collection and its items decide whether a container is needed or already picked, while
 * pallets are not processed and container-state checks do nothing.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
	public class UnloadPickingHelper: APickingHelper, IPickingHelper
	{
	    #region PrivateMemebers

        private UnloadCollection collection;

	    #endregion // PrivateMemebers
	    #region ConstructionDestruction

		internal UnloadPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container)
		{
		}

        #endregion // ConstructionDestruction

        #region Properties

        public override IDeliverable Deliverable
        {
            get
            {
                return collection;
            }
            set
            {
                // The as cast stores null for any deliverable that is not an UnloadCollection. The
                // methods below all dereference collection, so the deliverable must be an
                // UnloadCollection.
                collection = value as UnloadCollection;
            }
        }

        #endregion // Properties

        #region Methods

        public override bool ContainerNeeded()
        {
            return collection.Needs(container);
        }

        public override bool AllowsContainerAsExtraLoad()
        {
            return true;
        }

        public override void AddContainer()
        {
            collection.Add(container);
        }

        public override bool ContainerIsAlreadyPicked()
        {
            // Stops at the first item that reports the container as already picked; an empty
            // collection gives false.
            foreach (IItem item in Deliverable.Items)
            {
                IPickable pickingItem = item as IPickable;
                if (pickingItem.ContainerIsAlreadyPicked(Container))
                {
                    return true;
                }
            }
            return false;
        }

        public override void RemovePickedContainer()
        {
            collection.Remove(container);
        }

        public override void AddContainerAsExtraload()
        {
            collection.Add(container);
        }

        public override IWorkflowController ProcessPallet(IContainerAction containerAction)
        {
            // we don't want the unload feature on pallets
            return null;
        }

        public override void CheckContainerState(string status)
        {
        }
	
        #endregion // Methods
	}
}
