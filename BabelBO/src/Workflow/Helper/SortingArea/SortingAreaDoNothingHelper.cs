/*
 * Records scanned containers in a plain ContainerList deliverable instead of a goods movement, and
 * marks its position type as Unchanged. One ContainerList per status is created on demand with a
 * single item, and containers are added to that first item. RemoveContainer takes the container
 * out of every item that holds it and drops the list once none of those items has picked
 * containers left. IsAlreadyProcessed reports whether any item still holds the container.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;



namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public class SortingAreaDoNothingHelper : ASortingAreaHelper
    {
        public SortingAreaDoNothingHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn)
            : base(container, sortingArea, externalReturn)
        {
            type = ContainerListPositionType.Unchanged;
        }

        public override void ProcessContainer()
        {
            ContainerList cl = GetContainerList();
            // A new list is created with one empty item, so the Items[0] access below finds an
            // item.
            if (cl == null)
            {
                cl = new ContainerList();
                cl.Items.Add(new ContainerListItem());
                sortingArea.AddDeliverable(cl, clp.Status);
            }
            ContainerListItem item = cl.Items[0] as ContainerListItem;

            try
            {
                item.Add(container);

                if (sortingArea.Status == clp.Status)
                {
                    sortingArea.AddedContainer.Add(clp);
                }
            }
            catch (ContainerAlreadyDeliveredException)
            {
                throw new ContainerAlreadyProcessedException();
            }
        }

        public override void RemoveContainer()
        {
            ContainerList cl = GetContainerList();
            int pickedcontainerCount = 0;
            foreach (ContainerListItem item in cl.Items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    item.Remove(container);

                    if (sortingArea.Status == clp.Status)
                    {
                        sortingArea.RemovedContainer.Add(clp);
                    }

                    // Only the counts of items that held the container are summed, so when every
                    // such item is empty afterwards the whole list is removed from the sorting
                    // area.
                    pickedcontainerCount += item.PickedContainerCount;
                }
            }
            if (pickedcontainerCount == 0)
            {
                sortingArea.RemoveDeliverable(cl, clp.Status);
            }
        }

        #region containermovement GetContainerList ()

        /// <summary>
        /// Returns the first ContainerList among the deliverables of the position's status, or null
        /// when there is none.
        /// </summary>
        private ContainerList GetContainerList()
        {
            List<IDeliverable> lstDeliverable = sortingArea.GetDeliverables(clp.Status);
            if (lstDeliverable != null)
            {
                foreach (IDeliverable d in lstDeliverable)
                {
                    if (d is ContainerList)
                    {
                        return d as ContainerList;
                    }
                }
            }
            return null;
        }
        #endregion
        #region IsAlreadyProcessed ()
        /// <summary>
        /// True as soon as any item of the list still holds the container, otherwise false.
        /// </summary>
        public override bool IsAlreadyProcessed()
        {

            ContainerList cl = GetContainerList();
            foreach (ContainerListItem item in cl.Items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
