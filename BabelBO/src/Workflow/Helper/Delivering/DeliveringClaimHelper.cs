/*
 * Decides whether a container may be booked as a claim in a delivery, showing a dialog and
 * returning false on each refusal. IsForTransaction runs the customer-lock checks when the user
 * parameter is active and the delivery is not a stock delivery. When online and the container is
 * empty, it then offers to switch the container's fill state. IsForDelivery rejects containers
 * that already carry a picking number or are not batchable. ContainerIsAlreadyProcessed searches
 * every item of a goods-movement delivery itself and otherwise defers to the base class.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
  public class DeliveringClaimHelper : ADeliveringHelper
  {
    private BabelSession session = BabelSession.Instance;

    public DeliveringClaimHelper(Delivery delivery, IContainer container)
      : base(delivery, container, DeliveryItemType.Claim) { }


    public override bool IsForTransaction()
    {
      // claim can only be delivered...
      if (session.User.ParameterActive("CLAIM_VALIDATE_CUSTOMER") &&
          !this.Delivery.IsStock && !this.Delivery.IsStockCC)
      {
        // ... if container is at customer
        if (this.Container.LockType.Equals(string.Empty))
        {
          BabelContext.Dialog.Show(manager.GetString("ERROR_CONTAINER_NOT_AT_CUSTOMER"));
          return false;
        }
        // ... and customer is equal claim-customer
        else if (!this.Container.LockNumber.Equals(((Delivery)this.Deliverable).ShipToParty) &&
                 !this.Container.LockNumber.Equals(((Delivery)this.Deliverable).SoldToParty))
        {
          // The lock number must equal either the ship-to or the sold-to party of the delivery,
          // and the dialog names the customer the container is actually locked to.
          BabelContext.Dialog.Show(
            string.Format(manager.GetString("ERROR_CONTAINER_FALSE_CUSTOMER"), this.Container.LockNumber));
          return false;
        }
      }

      // validate container state only if online
      if (session.BabelIsOnline && this.container.IsEmpty)
      {
        // When the container does not allow a state change, no question is asked and the result is
        // No, which leads to the error dialog below.
        BabelDialogResult dialogResult = this.Container.AllowsContainerStateChange()?
                 BabelContext.Dialog.Show(
                     string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"),
                     Container.Barcode, manager.GetString("EMPTY"),
                     manager.GetString("FULL")), string.Empty, BabelMessageBoxButtons.YesNoCancel) : 
                 BabelDialogResult.No;
                              

        switch (dialogResult)
        {
          case BabelDialogResult.Yes:
            // Toggling IsFull on an empty container marks it full, and the change is passed to the
            // session before the claim is accepted.
            this.Container.IsFull = !this.Container.IsFull;
            session.UpdateContainer(this.Container);
            return true;

          case BabelDialogResult.No:
            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"),
              manager.GetString("EMPTY"), manager.GetString("FULL")));
            return false;

          case BabelDialogResult.Cancel:
            return false;
        }
      }
      
      return true;
    }


    public override bool IsForDelivery()
    {
      // For example, an IBatchable container with an empty PickingNumber returns true, while any
      // picking number or a non-batchable container returns false.
      if (!this.Container.PickingNumber.Equals(string.Empty) || !(container is IBatchable))
      {
        return false;
      }
      
      return true;
    }


    public override bool ContainerIsAlreadyProcessed()
    {
     if (this.Delivery.IsGmDelivery)
      {
        // Claims are only marked as delivered 
        // in the delivery for the GM (change of quantity)
        // An empty... in this delivery means that the "full..." is already delivered
        foreach (DeliveryItem item in this.Delivery.Items)
        {
          // When a pallet is set, the pallet and each of its cylinders are checked against every
          // item; otherwise only the single container is checked.
          if (pallet != null)
          {
            if (item.ContainerIsAlreadyDelivered(pallet))
              return true;

            foreach (Cylinder cylinder in pallet.Cylinder)
            {
              if (item.ContainerIsAlreadyDelivered(cylinder))
                return true;
            }
          }
          else
          {
            if (item.ContainerIsAlreadyDelivered(container))
              return true;
          }
        }
        return false;
      }
     else
        return base.ContainerIsAlreadyProcessed();
    }


    public override void ShowNotForTransactionDialog()
    {
      base.ShowNotForClaimDialog();
    }

    
    public override void ShowNotForDeliverDialog()
    {
      base.ShowNotForClaimDialog();
    }
  }

}
