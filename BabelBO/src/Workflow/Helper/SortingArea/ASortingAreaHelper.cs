/*
 * Base class for helpers that add, remove or check one scanned container position against the
 * deliverables of a sorting area. The constructor captures the position, its container, the
 * sorting area and an optional external return. Subclasses implement ProcessContainer,
 * RemoveContainer and IsAlreadyProcessed. BookingDate picks the date those subclasses use to match
 * and stamp deliverables. ProcessedByAnotherTransaction searches the deliverables of the other
 * statuses for the same container. It briefly switches the sorting area's status so the factory
 * builds a helper for the status where the container was found.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Utility.Logger;

using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public abstract class ASortingAreaHelper: ISortingAreaHelper
    {
        protected static readonly ILogger log = LogManager.GetLogger();
        protected BabelSession session = BabelSession.Instance;
        protected IBabelResourceManager manager = BabelContext.BabelResourceManager;
        protected ContainerListPosition clp;
        protected IContainer container;
        protected Vallalor.Babel.Process.SortingArea sortingArea;
        protected ContainerListPositionType type;

        protected ExternalReturn externalReturn;

        /// <summary>
        /// The container is read from the position, so the position must be non-null;
        /// externalReturn may be null, which makes BookingDate fall back to the sorting area.
        /// </summary>
        public ASortingAreaHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn)
        {
            this.sortingArea = sortingArea;
            this.clp = container;
            this.container = clp.Container;

            this.externalReturn = externalReturn;
        }

        public ContainerListPosition Clp { get { return this.clp; } }
        

        /// <summary>
        /// Uses the external return's delivery date when an external return was passed to the
        /// constructor, otherwise the sorting area's booking date.
        /// </summary>
        public string BookingDate
        {
            get
            {
                if (externalReturn != null)
                {
                    return externalReturn.DeliveryDate;
                }
                else
                {
                    return sortingArea.BookingDate;
                }
            }
        }

        /// <summary>
        /// Checks only the sorting area passed in, not the instance field; any status other than
        /// None counts as scannable.
        /// </summary>
        public bool IsScannableTransaction(Vallalor.Babel.Process.SortingArea sortingArea)
        {
            return sortingArea.Status != SelectionItemType.None;
        }

        /// <summary>
        /// Runs only when the sorting area's current status equals the position's status and that
        /// status is not None, otherwise it returns null. For example, with current status Fulls
        /// only Empties deliverables are searched; with a status that is neither, both Empties and
        /// Fulls are searched.
        /// </summary>
        public ISortingAreaHelper ProcessedByAnotherTransaction()
        {
            if (sortingArea.Status == clp.Status && clp.Status != SelectionItemType.None)
            {
                List<SelectionItemType> status = new List<SelectionItemType>();

                if (sortingArea.Status != SelectionItemType.Empties)
                {
                    status.Add(SelectionItemType.Empties);
                }

                if (sortingArea.Status != SelectionItemType.Fulls)
                {
                    status.Add(SelectionItemType.Fulls);
                }

                // The original status is saved so it can be restored right after the factory call.
                var orgStatus = sortingArea.Status;

                foreach (SelectionItemType scannedStatus in status)
                {
                    List<IDeliverable> lstDeliverable = sortingArea.GetDeliverables(scannedStatus);
                    foreach (IDeliverable deli in lstDeliverable)
                    {
                        foreach (IItem item in deli.Items)
                        {
                            // Delivery items are tested with the delivered check, all other items
                            // with the picked check.
                            if (item is DeliveryItem)
                            {
                                DeliveryItem di = (DeliveryItem)item;
                                if (di.ContainerIsAlreadyDelivered(container))
                                {
                                    // The factory reads the sorting area's status, so it is set to
                                    // the status where the container was found and put back before
                                    // returning the helper.
                                    sortingArea.Status = scannedStatus;
                                    ISortingAreaHelper helper = SortingAreaHelperFactory.GetInstance(sortingArea, clp);
                                    sortingArea.Status = orgStatus;
                                    return helper;
                                }

                            }
                            else
                            {
                                if (item.ContainerIsAlreadyPicked(container))
                                {
                                    sortingArea.Status = scannedStatus;
                                    ISortingAreaHelper helper = SortingAreaHelperFactory.GetInstance(sortingArea, clp);
                                    sortingArea.Status = orgStatus;
                                    return helper;
                                }
                            }
                        }
                    }
                }

            }
            return null;
        }
        

        #region IsProcessable

        /// <summary>
        /// False when any of plant, storage location, stock type or status equals the empty string,
        /// otherwise true.
        /// </summary>
        public bool IsProcessable { 
            get
            {
                if (   (container.Plant.Equals(string.Empty)) 
                    || (container.StorageLoc.Equals(string.Empty))
                    || (container.StockType.Equals(string.Empty))
                    || (container.Status.Equals(string.Empty))
                    )
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region abstract

        /// <summary>
        /// Contract for subclasses: add the container to a deliverable, take it out again, and
        /// report whether it is already in one.
        /// </summary>
        public abstract void ProcessContainer();
        public abstract void RemoveContainer();
        public abstract bool IsAlreadyProcessed();
        #endregion
    }
}
