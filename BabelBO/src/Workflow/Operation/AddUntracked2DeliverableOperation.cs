/*
 * Adds a scanned untracked item to a purchase order, a picking deliverable or a delivery. Each
 * Operate overload returns early when no item was scanned and does nothing when the quantity is
 * zero or the target is null. Otherwise it gets a helper from the matching factory and hands it to
 * ProcessHelper. ProcessHelper runs the shared sequence of division check, need check and add, and
 * falls back to extra-load handling when the item is not needed. The picking and delivering
 * overloads clear the session's scanned untracked afterwards.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Workflow.Helper;

namespace Vallalor.Babel.Workflow.Operation
{
    public class AddUntracked2DeliverableOperation : Common.IOperation
    {
        BabelSession session;

        public AddUntracked2DeliverableOperation() 
        {
            // The shared session instance is captured once here; the picking and delivering
            // overloads write to it.
            session = BabelSession.Instance;
        }

    
        /// <summary>
        /// Purcahsing - PO-Creation-Process
        /// </summary>
        public void Operate(PurchaseOrder po, IUntracked untracked)
        {
            //no barcode entered:
            if (untracked == null)
            {
                return;
            }

            // In the purchase-order flow, a zero quantity or a null order makes the call a no-op,
            // and no session state is touched.
            if (untracked.Quantity != 0 && po != null)
            {
                IUntrackedHelper helper = Helper.PO.PurchaseOrderFactory.GetInstance(po, untracked);
                this.ProcessHelper(helper, false);
            }            
        }

        /// <summary>
        /// Picking
        /// </summary>
        public void Operate(IDeliverable deliverable, IUntracked untracked, string status)
        {
            //no barcode entered:
            if (untracked == null)
            {
                return;
            }

            if (untracked.Quantity != 0 && deliverable != null)
            {
                IUntrackedHelper helper = Helper.Picking.PickingHelperFactory.GetInstance(deliverable, untracked, status);
                this.ProcessHelper(helper, false);
            }

            // Runs even when the quantity was zero or the deliverable was null, but not after the
            // early return for a null untracked.
            session.ScannedUntracked = null;
        }

        /// <summary>
        /// Delivering
        /// </summary>
        public void Operate(Delivery delivery, IUntracked untracked, DeliveryItemType deliveryItemType, bool autoExtraLoad)
        {
            //no barcode entered:
            if (untracked == null)
            {
                return;
            }

            if (untracked.Quantity != 0 && delivery != null)
            {
                // The factory chooses the helper from deliveryItemType; autoExtraLoad is passed on
                // so that an item that is not needed can be loaded as extra without a dialog.
                IUntrackedHelper helper = Helper.Delivering.DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, untracked);
                this.ProcessHelper(helper, autoExtraLoad);
            }

            session.ScannedUntracked = null;
        }

        protected void ProcessHelper(IUntrackedHelper helper, bool autoExtraload)
        {
            try
            {
                // A wrong division throws ActionAbortedException, which neither handler below
                // catches, so it goes to the caller and nothing is added.
                if (!helper.IsCorrectDivision())
                {
                    throw new ActionAbortedException();
                }

                if (!helper.UntrackedNeeded())
                {
                    throw new ContainerNotNeededException();
                }
                helper.AddUntracked();
            }
            catch (ContainerNotNeededException)
            {
                // With autoExtraload set it is added without asking. An InsufficientStockException
                // from this call is shown here, as the sibling handler below does not catch it.
                if (autoExtraload)
                {
                    try
                    {
                        helper.AddUntrackedAsExtraload();
                    }
                    catch (InsufficientStockException ex)
                    {
                        BabelContext.Dialog.Show(ex.Message);
                    }
                }
                else if (helper.AllowsUntrackedAsExtraLoad())
                {
                    BabelDialogResult extraLoadResult = helper.ShowNotNeededDialog();

                    // Only Yes adds the item; any other dialog result leaves it unadded with no
                    // further message.
                    switch (extraLoadResult)
                    {
                        //Yes = Add scanned untracked to exiting one
                        case BabelDialogResult.Yes:
                            try
                            {
                                helper.AddUntrackedAsExtraload();
                            }
                            catch (InsufficientStockException ex)
                            {
                                BabelContext.Dialog.Show(ex.Message);
                            }
                            break;
                    }
                }
                else
                {
                    // Reached when the item is not needed, autoExtraload is off and the helper
                    // does not allow extra load, so the user is only informed.
                    helper.ShowNotNeededInformation();
                }
            }
            catch (InsufficientStockException ex2)
            {
                // Catches a stock shortfall from AddUntracked in the try block; the message is
                // shown and the method returns normally.
                BabelContext.Dialog.Show(ex2.Message);
            }        
        }


    }
}
