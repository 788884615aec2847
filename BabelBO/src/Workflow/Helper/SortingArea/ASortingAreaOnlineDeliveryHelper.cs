/*
 * Base for online-delivery helpers that post a scanned container into a goods movement, either a
 * cost center movement or a production order movement, chosen by the position type. Each movement
 * is looked up among the sorting area's deliverables for the position's status with a posting date
 * equal to BookingDate. ProcessContainer finds or creates that movement and adds the container.
 * RemoveContainer takes the container out and drops the movement once nothing is picked.
 * IsAlreadyProcessed checks the movement item whose material number matches.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public abstract class ASortingAreaOnlineDeliveryHelper : ASortingAreaHelper
    {
        public ASortingAreaOnlineDeliveryHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn)
            : base( container, sortingArea, externalReturn)
        {
            // SetPositionType is called from the base constructor, so a derived override runs
            // before the derived constructor body and cannot rely on fields set there.
            SetPositionType();
        }

        protected abstract void SetPositionType();

        public override void ProcessContainer()
        {
            
            IGoodsMovement goodsMovement = GetGoodsMovement();

            // With no matching movement, a new one is created: a cost center position gets a
            // CostcenterMovement keyed by the lock number, any other position a
            // ProductionOrderMovement for the lock number converted to internal format.
            if (goodsMovement == null)
            {
                if (clp.PositionType == ContainerListPositionType.CostCenter)
                {
                    goodsMovement = new CostcenterMovement("202", container.LockNumber);
                }
                else
                {
                    ProductionOrder po = new ProductionOrder(StringUtil.ConvertProductionOrderNumberToInternalFormat(container.LockNumber));
                    goodsMovement = new ProductionOrderMovement("262", po);
                }
                
                // Stamping the posting date with BookingDate lets GetGoodsMovement find this same
                // movement on later scans.
                goodsMovement.PostingDate = BookingDate;
                sortingArea.AddDeliverable(goodsMovement, clp.Status);
                
            }

            try
            {
                // A full container scanned under Empties status is marked empty before it is added
                // to the movement.
                if ((container.IsFull) && (clp.Status == SelectionItemType.Empties))
                {
                    container.Status = AContainer.Empty;
                }

                goodsMovement.Add(container);
                // AddedContainer only tracks positions whose status matches the sorting area's
                // current status.
                if (sortingArea.Status == clp.Status)
                {
                    sortingArea.AddedContainer.Add(clp);
                }
            }
            catch (ContainerAlreadyPickedException)
            {
                throw new ContainerAlreadyProcessedException();
            }
            catch (Exception ex)
            {
              log.Error("SortingAreaOnlineDeliveryHelper - ProcessContainer",ex);
            }
        }

        public override void RemoveContainer()
        {
            IGoodsMovement goodsMovement = GetGoodsMovement();
            if (goodsMovement != null)
            {
                RemoveContainerFromGoodsMovement(goodsMovement);
            }
        }

        #region SortingAreaOnlineDeliveryHelper RemoveContainerFromGoodsMovement (IGoodsMovement goodsMovement)

        /// <summary>
        /// Removes the container from each item that holds it, then sums the remaining picked
        /// counts of all items. For example, two items with one container each leave a total of 1
        /// after one removal, so the movement stays; a total of 0 removes the movement from the
        /// sorting area.
        /// </summary>
        private void RemoveContainerFromGoodsMovement(IGoodsMovement goodsMovement)
        {
            int pickedcontainerCount = 0;
            foreach (GMItem item in goodsMovement.Items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {           
                    item.RemovePickedContainer(container);
                    if (sortingArea.Status == clp.Status)
                    {
                        if (!sortingArea.RemovedContainer.Contains(clp))
                        {
                            sortingArea.RemovedContainer.Add(clp);
                        }
                    }
                }
                pickedcontainerCount += item.PickedContainerCount;
            }
            if (pickedcontainerCount == 0)
            {
                sortingArea.RemoveDeliverable(goodsMovement, clp.Status);
            }
        }
        #endregion
        #region IsAlreadyProcessed ()

        /// <summary>
        /// False when no movement matches the status and booking date; otherwise true only if the
        /// item with the matching material number holds the container.
        /// </summary>
        public override bool IsAlreadyProcessed()
        {
            IGoodsMovement goodsMovement = GetGoodsMovement();

            if (goodsMovement == null)
            {
                return false;
            }

            GMItem item = this.GetGMItem(goodsMovement);
            return item != null && item.ContainerIsAlreadyPicked(container);
        }

        #endregion
        #region GetGoodsMovement()
        /// <summary>
        /// Returns the first deliverable of the position's status whose type fits the position type
        /// and whose posting date equals BookingDate, or null when the list is null or has no
        /// match.
        /// </summary>
        protected virtual IGoodsMovement GetGoodsMovement()
        {
            List<IDeliverable> lstDeliverable = sortingArea.GetDeliverables(clp.Status);
            if (lstDeliverable != null)
            {
                foreach (IDeliverable d in lstDeliverable)
                {
                    if (d is CostcenterMovement && 
                        clp.PositionType == ContainerListPositionType.CostCenter && 
                        ((CostcenterMovement)d).PostingDate.Equals(BookingDate))
                    {
                        return d as IGoodsMovement;
                    }
                    if (d is ProductionOrderMovement && 
                        clp.PositionType == ContainerListPositionType.ProductionOrder &&
                        ((ProductionOrderMovement)d).PostingDate.Equals(BookingDate))
                    {
                        return d as IGoodsMovement;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The full material number is used by default and the empty one when the position status
        /// is Empties; returns the first item with an equal material number, or null.
        /// </summary>
        protected GMItem GetGMItem(IGoodsMovement gm)
        {
            string matNr = string.Empty;
            SelectionItemType selectioType = clp.Status;
            matNr = container.MatNrFull;
            if (selectioType == SelectionItemType.Empties)
            {
                matNr = container.MatNrEmpty;
            }

            foreach (GMItem gmItem in gm.Items)
            {
                if (gmItem.MatNr.Equals(matNr))
                {
                    return gmItem;
                }
            }
            return null;
        }
        #endregion
    }
}
