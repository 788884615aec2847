/*
 * Books a sorting-area container into a goods movement and, for empty batchable containers,
 * possibly also into a store-location movement to "0002". ProcessContainer reuses a matching
 * movement from the sorting area's deliverables for the position status, or creates and registers
 * one. It may ask to reset a full container to empty, then adds the container to the movements.
 * RemoveContainer takes the container out of both movements, drops any movement left with no
 * picked containers, and clears its missing-movement entry. The lookups match movements by plant,
 * storage location, stock type and booking date.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
  public class SortingAreaGoodsMovementHelper : ASortingAreaHelper
  {
    public SortingAreaGoodsMovementHelper(ContainerListPosition container, 
                                          Process.SortingArea sortingArea, ExternalReturn externalReturn)
      : base(container, sortingArea, externalReturn) 
    {
      this.type = ContainerListPositionType.GoodsMovement;
    }
	

    #region IASortingAreaHelper Members

    public override void ProcessContainer()
    {
      IGoodsMovement goodsMovement = this.GetGoodsMovement();
      IGoodsMovement goodsMovementTester = null;

      // create new GM
      if (goodsMovement == null)
      {
        // Only a Fulls position with stock type "4" gets a ClaimsP2PMovement for the container's
        // plant. Every other case gets a plant change from the container's plant to the session
        // plant, keeping the storage location and passing whether the company codes match.
        if (this.clp.Status.Equals(Process.SelectionItemType.Fulls))
        {
          if (container.StockType.Equals("4"))
            goodsMovement = new ClaimsP2PMovement(container.Plant);
          else
            goodsMovement = new ChangePlantMovement(
                    container.StorageLoc, container.StorageLoc, container.Plant,
                    session.Plant.Werks, container.CompanyCode.Equals(session.User.CompanyCode));
        }
        else
          goodsMovement = new ChangePlantMovement(
                  container.StorageLoc, container.StorageLoc, container.Plant,
                  session.Plant.Werks, container.CompanyCode.Equals(session.User.CompanyCode));
        
        
        // PostingDate must equal BookingDate, because GetGoodsMovement finds this movement again
        // only on that date.
        goodsMovement.PostingDate = BookingDate;
        sortingArea.AddDeliverable(goodsMovement, this.clp.Status);
      }


      // nachvollziehen der Reihenfolge in RETDEP00CE37 / 24.05.2012
      if (this.clp.Status.Equals(Process.SelectionItemType.Empties) && 
          (this.container is IBatchable))    // if it also can be "Full"
      {
          // A tester movement is prepared if the plant creates testers for all containers, or
          // creates testers and the retest value is zero or less. In both cases the container must
          // not already be in storage location "0002".
          if (((this.session.Plant.CreateGmTesters4All ||
              (this.container.CheckResult.Retest <= 0 && this.session.Plant.CreateGmTesters)) && 
              !this.container.StorageLoc.Equals("0002")))
          {
              goodsMovementTester = this.GetGoodsMovementTester();
              if (goodsMovementTester == null)
              {
                  // A newly created tester is not registered yet; it is added to the sorting area
                  // only after the main booking below has gone through.
                  goodsMovementTester = new ChangeStoreLocMovement(this.container.StorageLoc, "0002");
                  goodsMovementTester.PostingDate = BookingDate;
              }
          }
      }        
        

      try
      {
        // only "empties" need the exchange
        // "fulls" are wrong in operation already
        if (this.clp.Status.Equals(Process.SelectionItemType.Empties) &&
            !(this.container is Pallet) &&  // for "pallets" you shouldn't work with wrong contents at all
            this.container.Status.Equals(AContainer.Full))   
        {
          // Yes resets the container to empty, clears batch data and any ice-bin amount, saves it
          // and records a missing-movement entry. No or Cancel throws UpdateException, which is
          // rethrown unchanged.
          BabelDialogResult dialogResult = BabelContext.Dialog.Show(
            string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), container.Barcode,
            manager.GetString("FULL"), manager.GetString("EMPTY")),
            string.Empty, BabelMessageBoxButtons.YesNoCancel);

          if (!dialogResult.Equals(BabelDialogResult.Yes))
            throw new UpdateException();
          else
          {
            container.Status = AContainer.Empty;
            if (container is IBatchable)
            {
              (container as IBatchable).BatchNumber = string.Empty;
              (container as IBatchable).BestBeforeDate = string.Empty;
            }
            if (container is IceBin)
            {
              (container as IceBin).ActualAmount = 0;
            }

            if (!session.UpdateContainer(container))
              throw new UpdateException();

            sortingArea.AddMissingMvtEntry(container, BookingDate);
          }
        }
        
        // If the container is already picked, Add throws ContainerAlreadyPickedException, which
        // reaches the caller as ContainerAlreadyProcessedException.
        goodsMovement.Add(container);

        // nachvollziehen der Reihenfolge in RETDEP00CE37 / 24.05.2012
        if (goodsMovementTester != null)
        {
            sortingArea.AddDeliverable(goodsMovementTester, this.clp.Status);
            goodsMovementTester.Add(container);
        }

        // if status has changed
        if (sortingArea.Status == this.clp.Status)
          sortingArea.AddedContainer.Add(clp);
      }
      catch (ContainerAlreadyPickedException) { throw new ContainerAlreadyProcessedException(); }
      catch (UpdateException) { throw; }
      catch (Exception ex)
      {
        // Any other exception is only logged and not rethrown, so ProcessContainer returns
        // normally.
        log.Error("SortingAreaGoodsMovementHelper - ProcessContainer", ex);
      }
    }


    public override void RemoveContainer()
    {
      IGoodsMovement goodsMovement = this.GetGoodsMovement();
      IGoodsMovement goodsMovementTester = this.GetGoodsMovementTester();
      
      // move container from movement to GM item
      if (goodsMovement != null)
      {
        this.RemoveContainerFromGoodsMovement(goodsMovement);
      }
      
      // nachvollziehen der Reihenfolge in RETDEP00CE37 / 24.05.2012
      if (goodsMovementTester != null)
      {
          this.RemoveContainerFromGoodsMovement(goodsMovementTester);
      }

      // The missing-movement entry is removed even if the container was found in neither movement.
      sortingArea.RemoveMissingMvtEntry(this.container);
 
    }


    private void RemoveContainerFromGoodsMovement(IGoodsMovement goodsMovement){
        // count sums the picked containers still left in all items after the removal; at zero, the
        // whole movement is removed from the sorting area for this status.
        int count = 0;

        foreach (GMItem gmItem in goodsMovement.Items)
        {
          if (gmItem.ContainerIsAlreadyPicked(this.container))
          {
            // The position is added to RemovedContainer at most once, and only while the sorting
            // area status equals the position status.
            gmItem.RemovePickedContainer(this.container);

            // if status has changed
            if (sortingArea.Status == this.clp.Status && !sortingArea.RemovedContainer.Contains(clp))
              sortingArea.RemovedContainer.Add(clp);
          }
          
          count += gmItem.PickedContainerCount;
        }

        // no container left?
        if (count == 0)
          sortingArea.RemoveDeliverable(goodsMovement, this.clp.Status);
    }


    public override bool IsAlreadyProcessed()
    {
      IGoodsMovement goodsMovement = GetGoodsMovement();
      if (goodsMovement == null) return false;

      GMItem gmItem = GetGMItem(goodsMovement);
      if (gmItem == null) return false;

      // Only the main goods movement is checked here, not the tester movement.
      return gmItem.ContainerIsAlreadyPicked(this.container);
    }

    protected virtual IGoodsMovement GetGoodsMovement()
    {
        List<IDeliverable> deliverableList = sortingArea.GetDeliverables(this.clp.Status);

        if (deliverableList != null)
        {
            foreach (IDeliverable deliverable in deliverableList)
            {
                // A ChangePlantMovement matches on source plant, source storage location and
                // booking date, and only for stock types other than "4". A ClaimsP2PMovement
                // matches on plant and booking date, and only for stock type "4". The first match
                // in the list wins.
                if (deliverable is ChangePlantMovement &&
                    (deliverable as ChangePlantMovement).FromPlant.Equals(container.Plant) &&
                    (deliverable as ChangePlantMovement).From.Equals(container.StorageLoc) &&
                    !container.StockType.Equals("4") &&
                    (deliverable as ChangePlantMovement).PostingDate.Equals(BookingDate))
                {
                    return (deliverable as IGoodsMovement);
                }

                if (deliverable is ClaimsP2PMovement &&
                    (deliverable as ClaimsP2PMovement).Plant.Equals(container.Plant) &&
                    container.StockType.Equals("4") &&
                    (deliverable as ClaimsP2PMovement).PostingDate.Equals(BookingDate))
                {
                    return (deliverable as IGoodsMovement);
                }
            }
        }

        return null;
    }

    protected IGoodsMovement GetGoodsMovementTester()
    {
        List<IDeliverable> deliverableList = sortingArea.GetDeliverables(this.clp.Status);

        if (deliverableList != null)
        {
            foreach (IDeliverable deliverable in deliverableList)
            {
                // Plant-change movements are excluded, so only a store-location movement from the
                // container's location to "0002" with the same booking date is returned.
                if (!(deliverable is ChangePlantMovement) &&
                    deliverable is ChangeStoreLocMovement &&
                    (deliverable as ChangeStoreLocMovement).From.Equals(container.StorageLoc) &&
                    (deliverable as ChangeStoreLocMovement).To.Equals("0002") &&
                    (deliverable as ChangeStoreLocMovement).PostingDate.Equals(BookingDate))
                {
                    return (deliverable as IGoodsMovement);
                }
            }
        }

        return null;
    }

    protected GMItem GetGMItem(IGoodsMovement gm)
    {
      string matnr = container.MatNrFull;

      // The item is found by the full material number, or by the empty one for Empties positions;
      // null means the movement has no item for that material.
      if (this.clp.Status.Equals(Process.SelectionItemType.Empties))
        matnr = container.MatNrEmpty;

      foreach (GMItem item in gm.Items)
      {
        if (item.MatNr.Equals(matnr))
          return item;
      }

      return null;
    }
    #endregion
  }
}
