/*
 * Chooses the sorting-area helper for a scanned container-list position. GetInstance first runs
 * GetContainerMode on the shared singleton, which rewrites the position's Status and PositionType
 * from external-return data or from the container's lock, plant, storage location and stock type,
 * asking the user when the container fits the other sorting status. The resulting PositionType
 * then selects the helper class, and the external-return record is handed on to it. Is4Empties and
 * Is4Fulls write PositionType only when they return true, and SetOfflineLock fills the container's
 * lock from the return's customer numbers.
 */
using System;
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public class SortingAreaHelperFactory
    {
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// The only instance, since the constructor is private; its session and resource manager
        /// are captured once, when it is built, and every GetInstance call uses them.
        /// </summary>
        private static readonly SortingAreaHelperFactory instance = new SortingAreaHelperFactory();


        private SortingAreaHelperFactory()
        {
        }
        
        /// <summary>
        /// GetContainerMode must run before the switch because it sets clp.PositionType; a position
        /// left at None, or any type not listed, yields null, so callers must handle a missing
        /// helper.
        /// </summary>
        public static ISortingAreaHelper GetInstance(Vallalor.Babel.Process.SortingArea sortingArea, ContainerListPosition clp)
        {
            ExternalReturn er = instance.GetContainerMode(clp, sortingArea);
            switch (clp.PositionType)
            {
                case ContainerListPositionType.Delivery:
                    return new SortingAreaDeliverHelper(clp, sortingArea, er);
                case ContainerListPositionType.GoodsMovement:
                    return new SortingAreaGoodsMovementHelper(clp, sortingArea, er);
                case ContainerListPositionType.Unchanged:
                    return new SortingAreaDoNothingHelper(clp, sortingArea, er);
                case ContainerListPositionType.CostCenter:
                    return new SortingAreaCostCenterMovementHelper(clp, sortingArea, er);
                case ContainerListPositionType.ProductionOrder:
                    return new SortingAreaProductionOrderMovementHelper(clp, sortingArea, er);
                default:
                    return null;
            }
        }

       protected ExternalReturn GetContainerMode(ContainerListPosition clp, Vallalor.Babel.Process.SortingArea sortArea)
        {
            
            ExternalReturn er = null;
            // External-return data is looked up by barcode only while the user's EXTERNAL_RETURN
            // parameter is active; otherwise er stays null and the sorting-area rules below
            // decide.
            if (session.User.ParameterActive("EXTERNAL_RETURN"))
            {
                er = instance.session.GetExternalReturnData(clp.Barcode);
            }
            // A record whose delivery type is empty is handled as if there were no record.
            if (er != null && !er.DeliveryType.Equals(string.Empty))
            {

                // Each listed delivery type sets Status and PositionType directly; an unlisted
                // type leaves the position as it was and still returns er.
                switch (er.DeliveryType)
                {
                    case Delivery.LfArtSdo:
                        {
                            clp.Status = SelectionItemType.Empties;
                            clp.PositionType = ContainerListPositionType.Delivery;
                            SetOfflineLock(clp.Container, er);
                            break;
                        }
                    // A container already locked with "01" and a lock number stays a Delivery;
                    // otherwise its plant is overwritten with the return's customer number and it
                    // becomes a GoodsMovement, with no offline lock set.
                    case Delivery.LfArtStock:
                        {
                            clp.Status = SelectionItemType.Empties;
                            if (clp.Container.LockType.Equals("01") && !clp.Container.LockNumber.Equals(string.Empty))
                            {
                                clp.PositionType = ContainerListPositionType.Delivery;
                            }
                            else
                            {
                                clp.Container.Plant = er.CustomerNumber;
                                clp.PositionType = ContainerListPositionType.GoodsMovement;
                            }
                            break;
                        }
                    case Delivery.LfArtClaim:
                        {
                            clp.Status = SelectionItemType.Fulls;
                            clp.PositionType = ContainerListPositionType.Delivery;
                            SetOfflineLock(clp.Container, er);
                            break;
                        }
                    case Delivery.LfArtReturnEmpties:
                        {
                            clp.Status = SelectionItemType.Empties;
                            clp.PositionType = ContainerListPositionType.Delivery;
                            SetOfflineLock(clp.Container, er);
                            break;
                        }
                    default:
                        { 
                            break;
                        }
                    
                    
                }
            }
            else
            {
                // The position starts with the area's status; the checks below may switch it.
                clp.Status = sortArea.Status;
                switch (sortArea.Status)
                {
                    case SelectionItemType.Empties:
                        // Is4Empties has already set PositionType when it returns true, so nothing
                        // more is needed.
                        if (Is4Empties(clp))
                        {
                            return null;
                        }
                        else
                        {
                            // A container that fits the fulls rules instead joins as Fulls only if
                            // the user answers Yes; any other answer clears Status and
                            // PositionType to None. Either way null is returned, so the
                            // not-processable dialog below is skipped.
                            if (Is4Fulls(clp))
                            {
                                clp.Status = SelectionItemType.Fulls;
                                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("SORT_AREA_ADD_TO_FULLS"), String.Format(manager.GetString("CONTAINER") + " " + clp.Container.Barcode), BabelMessageBoxButtons.YesNo);
                                if (result != BabelDialogResult.Yes)
                                {
                                    clp.Status = SelectionItemType.None;
                                    clp.PositionType = ContainerListPositionType.None;
                                }
                                return null;
                            }
                        }
                        break;
                    case SelectionItemType.Fulls:
                        if (Is4Fulls(clp))
                        {
                            return null;
                        }
                        else
                        {
                            // Mirror of the empties case: a container that fits the empties rules
                            // needs the user's Yes to join as Empties.
                            if (Is4Empties(clp))
                            {
                                clp.Status = SelectionItemType.Empties;
                                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("SORT_AREA_ADD_TO_EMPTIES"), String.Format(manager.GetString("CONTAINER") + " " + clp.Container.Barcode), BabelMessageBoxButtons.YesNo);
                                if (result != BabelDialogResult.Yes)
                                {
                                    clp.Status = SelectionItemType.None;
                                    clp.PositionType = ContainerListPositionType.None;
                                }
                                return null;
                            }
                        }
                        break;
                    // A sorting area whose status is neither Empties nor Fulls accepts nothing.
                    default:
                        clp.PositionType = ContainerListPositionType.None;
                        clp.Status = SelectionItemType.None;
                        return null;
                }
                // Reached only when the container fits neither rule set: the position is cleared
                // and the user sees its barcode, plant, storage location text, stock type and
                // whether it is empty or full.
                clp.PositionType = ContainerListPositionType.None;
                clp.Status = SelectionItemType.None;
                BabelContext.Dialog.Show(String.Format(manager.GetString("SORT_AREA_NOT_PROCESSABLE_DETAIL"), clp.Container.Barcode, clp.Container.Plant, clp.Container.StorageLocText, clp.Container.StockType, manager.GetString(clp.Container.IsEmpty ? "EMPTY" : "FULL")));
            }
            return er;
            }
       /// <summary>
       /// Checks run in order and the first match wins. For example, a container locked with "04"
       /// whose plant differs from the session plant becomes CostCenter or ProductionOrder, never
       /// GoodsMovement.
       /// </summary>
       protected bool Is4Empties(ContainerListPosition clp)
       {
           IContainer cont = clp.Container;
           if (cont.LockType.Equals("01") && !cont.LockNumber.Equals(string.Empty))
           {
               clp.PositionType = ContainerListPositionType.Delivery;
               return true;
           }
           else if (cont.LockType.Equals("04"))
           {
               // A lock number that resolves to a cost center gives a CostCenter movement; one
               // that does not is treated as a ProductionOrder.
               Costcenter cost = session.GetCostcenter(cont.LockNumber, false);
               if (cost == null)
               {
                   clp.PositionType = ContainerListPositionType.ProductionOrder;
                   return true;
               }
               else
               {
                   clp.PositionType = ContainerListPositionType.CostCenter;
                   return true;
               }
           }
           else if (!cont.Plant.Equals(session.Plant.Werks) && !cont.StockType.Equals("4"))
           {
               // Any container from another plant, unless its stock type is "4", goes to a goods
               // movement.
               clp.PositionType = ContainerListPositionType.GoodsMovement;
               return true;
           }
           else if (cont.IsEmpty && cont.Plant.Equals(session.Plant.Werks) && "0001".Equals(cont.StorageLoc) && "1".Equals(cont.StockType))
           {
              
                // Needs all four conditions together: empty, own plant, storage location "0001"
                // and stock type "1"; an empty own-plant container at another storage location
                // returns false.
                clp.PositionType = ContainerListPositionType.Unchanged;
                return true;
                  
           }
           return false;
       }

       /// <summary>
       /// Same first-match order as Is4Empties, but the "04" rule also needs a lock number and a
       /// full container, and the later rules apply only to full containers that are not pallets or
       /// have stock type "4". Example: an unlocked full pallet with stock type "1" in the session
       /// plant returns false.
       /// </summary>
       protected bool Is4Fulls(ContainerListPosition clp)
       {
           IContainer cont = clp.Container;
           if (cont.LockType.Equals("01") && !cont.LockNumber.Equals(string.Empty))
           {
               clp.PositionType = ContainerListPositionType.Delivery;
               return true;
           }
           else if (cont.LockType.Equals("04") && !cont.LockNumber.Equals(string.Empty) && cont.IsFull)
           {
               Costcenter cost = session.GetCostcenter(cont.LockNumber,false);
               if (cost == null)
               {
                   clp.PositionType = ContainerListPositionType.ProductionOrder;
                   return true;
               }
               else
               {
                   clp.PositionType = ContainerListPositionType.CostCenter;
                   return true;
               }
           }
           else if (cont.IsFull && (!(cont is Pallet) || cont.StockType.Equals("4")))
           {
               // In the own plant only storage location "0001" with stock type "1" or "4"
               // qualifies, and any other own-plant combination falls through to false; any other
               // plant means a goods movement.
               if (cont.Plant.Equals(session.Plant.Werks))
               {
                   if ("0001".Equals(cont.StorageLoc))
                   {
                       if ("1".Equals(cont.StockType) || "4".Equals(cont.StockType))
                       {
                           clp.PositionType = ContainerListPositionType.Unchanged;
                           return true;
                       }

                   }
               }
               else
               {
                   clp.PositionType = ContainerListPositionType.GoodsMovement;
                   return true;
               }
           }
           return false;
       }
    
       /// <summary>
       /// The lock number used is the delivered customer number, or the customer number when that
       /// is empty. A container not locked with "01" is relocked; one already locked with "01" only
       /// gets a number if it has none, so an existing "01" lock number is kept.
       /// </summary>
       protected void SetOfflineLock(IContainer container, ExternalReturn externalReturn)
       {
           if (!container.LockType.Equals("01"))
           {
               container.LockType = "01";
               container.LockNumber =externalReturn.DeliveredCustomerNumber.Equals(string.Empty) ? externalReturn.CustomerNumber : externalReturn.DeliveredCustomerNumber; 
           }
           else if(container.LockNumber.Equals(string.Empty))
           {
               container.LockNumber = externalReturn.DeliveredCustomerNumber.Equals(string.Empty) ? externalReturn.CustomerNumber : externalReturn.DeliveredCustomerNumber; 
           }
       }
    }
}
