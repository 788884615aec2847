/*
 * Picks containers onto one delivery. It checks division and customer ownership, matches scanned
 * containers to outbound delivery items by material number and storage location, and treats any
 * container left over as extra load. ContainerNeeded builds that matching and keeps it in a field,
 * and the adding, extra-load and not-needed dialog methods read the stored result, so
 * ContainerNeeded must run first. A full ice bin carries untracked content, which is passed to a
 * second helper from PickingHelperFactory with code "02". RemovePickedContainer reverses a pick
 * and drops container-product items that no longer hold anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    /// <summary>
    /// DeliveryPickingHelper
    /// </summary>
    public class DeliveryPickingHelper : APickingHelper, IPickingHelper, IHelper
    {
        /// <summary>
        /// Static and shared by all instances. It supplies user parameters, the availability check
        /// and the pallet processing mode.
        /// </summary>
        private static BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Holds the deliverable as a Delivery. A deliverable of any other type is stored as null.
        /// </summary>
        private BO.Delivery delivery;
        /// <summary>
        /// Filled by ContainerNeeded and read by the add, extra-load and dialog methods, so these
        /// depend on ContainerNeeded having run for the current containers.
        /// </summary>
        private ContainerItemMapping containerItemMapping;

        internal DeliveryPickingHelper(BO.IDeliverable deliverable, IContainer container):base(deliverable,container)
        {
        }

        public override IDeliverable Deliverable
        {
            get
            {
                return delivery;
            }
            set
            {
                delivery = value as Delivery;
            }
        }

        public override bool IsCorrectDivision()
        {
            // Stock deliveries, and users without DELIVER_ON_SPART_LEVEL, skip the division check
            // entirely.
            if (delivery.IsStock || delivery.IsStockCC || !session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
            {
                return true;
            }
            // Empty containers (FullProduct null) pass. The first full container whose product
            // division differs from the delivery's shows a dialog and ends the check with false.
            foreach (IContainer c in AffectedContainers)
            {
                if (c.FullProduct != null && !c.FullProduct.Spart.Equals(delivery.Spart))
                {
                    BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_WRONG_SPART"), c.FullProduct.ProductNumber, c.FullProduct.Spart, delivery.Spart), manager.GetString("CONTAINER") + " " + c.Barcode);
                    return false;
                }
            }
            return true;
        }

        public override bool IsCorrectCustomer()
        {
            List<IContainer> containers = AffectedContainers;
            // This permission check runs before the exemptions below, so even stock or returns
            // deliveries can fail here.
            if (!AllowsContainerDelivery(containers, delivery))
            {
                return false;
            }
            // These delivery kinds accept any container owner.
            if (delivery.IsStock || delivery.IsStockCC || delivery.IsComponent || delivery.ShipToCustomer.IsFenvovanPlantCustomer || delivery.IsReturnsPO)
            {
                return true;
            }
            foreach (IContainer c in containers)
            {
                // A mismatch needs both the product and the container to be customer owned and the
                // container's owner to differ from the ship-to party.
                if (c.FullProduct != null && c.FullProduct.IsCustomerOwned && c.IsCustomerOwned && !c.CustomerNumber.Equals(delivery.ShipToParty))
                {
                    // proof if there is an alternate ship to customer
                    CustomerContact cc = delivery.SoldToCustomer.GetContact("WE", c.CustomerNumber);
                    // A "WE" contact on the sold-to customer for the container's owner lets the
                    // container pass. Without one, a dialog is shown and the check fails.
                    if (cc == null)
                    {
                        BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CUSTOMEROWNED_MISMATCH"), c.Barcode, StringUtil.CutLeadingZeros(c.CustomerNumber), StringUtil.CutLeadingZeros(delivery.ShipToParty)), manager.GetString("CONTAINER") + " " + c.Barcode);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each item's running count starts at its QuantityActual, and each container adds one unit
        /// to the item it is given to. For example, an item ordered 3 with 2 already picked takes
        /// the first matching container (count 3), while a second matching container finds no room
        /// there and becomes extra load unless another item matches. Because Hashtable enumeration
        /// order is unspecified, which of several fitting items receives a container is not fixed.
        /// </summary>
        public ContainerItemMapping MapContainerList2Items(List<Delivery> deliveries, List<IContainer> list)
        {
            ContainerItemMapping ret = new ContainerItemMapping();
            // create pickQuantity Hashtable and calculate sum of already picked
            Hashtable pickQuantity= new Hashtable();
            foreach (Delivery d in deliveries)
            {
                foreach (DeliveryItem dlvItem in d.Items)
                {
                    if (dlvItem.IsOutbound)
                    {   
                        pickQuantity.Add(dlvItem, dlvItem.QuantityActual);
                    }
                }
            }
            // map containers to items
            foreach (IContainer container in list)
            {
                bool mapped = false;

                // empty iceBins have no content
                if(container is IceBin)
                {
                    (container as IceBin).ContainerMapped = false;
                    (container as IceBin).ContentMapped = false;
                }

                // Full and empty containers are distinct materials, so the material compared
                // depends on the fill state.
                string matnr = container.IsFull ? container.MatNrFull : container.MatNrEmpty;
                foreach (DictionaryEntry de in pickQuantity)
                {
                    DeliveryItem dlvItem = de.Key as DeliveryItem;
                    // product match
                    if (dlvItem.MatNr.Equals(matnr) && dlvItem.LgOrt.Equals(container.StorageLoc))
                    {
                        // not already full are picked and matching sales order information
                        if ((decimal)de.Value < dlvItem.QuantityOrdered && CheckSalesOrderAssignment(container, dlvItem))
                        {
                            // Only outbound items are in the table, so only they receive
                            // containers.
                            pickQuantity[dlvItem] = ((decimal)pickQuantity[dlvItem])+1;
                            ret.Add(container, dlvItem);
                            mapped = true;

                            // in case of ice bins the content must also be mapped
                            if (AContainer.ContainerTypeIceBin.Equals(container.ContainerType) && container.IsFull)
                            {
                                // The owning delivery of the item is looked up so the content
                                // helper is built for that delivery.
                                Delivery dlv = null;
                                foreach (Delivery d in deliveries)
                                {
                                    if (d.Number.Equals(dlvItem.DeliveryNumber))
                                    {
                                        dlv = d;
                                        break;
                                    }
                                }
                                (container as IceBin).ContainerMapped=true;
                                // For a full ice bin, mapped takes the content helper's answer. If
                                // the content is not needed, or the delivery is not found, the bin
                                // stays in the mapping but is also added as extra load below.
                                mapped = dlv != null ? 
                                    PickingHelperFactory.GetInstance(dlv, (container as IceBin).Content, "02").UntrackedNeeded() : 
                                    false;
                                (container as IceBin).ContentMapped = mapped;
                            }
                            // Leaving the loop straight after the count update also ends an
                            // enumeration that the table change would otherwise invalidate.
                            break;
                        }
                    }
                }
                if (!mapped)
                {
                    ret.AddExtraLoad(container);
                }
            }
            return ret;
        }

        public override bool ContainerNeeded()
        {
            List<Delivery> dlvList = new List<Delivery>();
            dlvList.Add(delivery);
            containerItemMapping = MapContainerList2Items(dlvList, AffectedContainers);
            // True only when every affected container found an item with room.
            return !containerItemMapping.HasExtraLoad;
        }

        public override void AddContainer()
        {
            AddMappedContainer(containerItemMapping);
        }

        public override void AddContainerAsExtraload()
        {
            // Throws before anything is added, so a wrong storage location leaves the delivery
            // unchanged.
            CheckExtraLoadStorageLocation();
            session.CheckAvailability(containerItemMapping, true);
            // Mapped containers are booked before the extra load is processed.
            AddMappedContainer(containerItemMapping);
            foreach (IContainer c in containerItemMapping.ExtraLoad)
            {
                // extraload not alread mapped
                if (!containerItemMapping.Mapping.Contains(c))
                {
                    // An existing tracked outbound item with the same material and location is
                    // reused. Otherwise a new outbound item is created with the status from
                    // GetStatus4ExtraLoadItem.
                    DeliveryItem dlvItem = GetFirstItem4Extraload(c);
                    if (dlvItem != null && dlvItem.IsOutbound)
                    {
                        dlvItem.AddPickedContainer(c);
                    }
                    else
                    {
                        DeliveryItemCreator dlvItemCreator = new DeliveryItemCreator(delivery, DeliveryItemType.Outbound);
                        dlvItemCreator.CreateDeliveryItem(c, GetStatus4ExtraLoadItem(c));
                    }
                    // add content if necessary
                    if (c is IceBin && c.IsFull && !(c as IceBin).ContentMapped)
                    {
                        PickingHelperFactory.GetInstance(delivery, (c as IceBin).Content, "02").AddUntrackedAsExtraload();
                    }
                }
                else
                {// extraload already mapped
                    // add content if necessary
                    if (c is IceBin && !(c as IceBin).ContentMapped)
                    {
                        PickingHelperFactory.GetInstance(delivery, (c as IceBin).Content, "02").AddUntrackedAsExtraload();
                    }
                }
            }
        }

        public override bool AllowsContainerAsExtraLoad()
        {
            // Component and returns deliveries take only pallets and ice bins as extra load, and
            // the base rules are skipped for them.
            if (delivery.IsComponent || delivery.IsReturnsPO)
            {
                foreach (IContainer c in containerItemMapping.ExtraLoad)
                {
                    if (!c.ContainerType.Equals(AContainer.ContainerTypePallet) && !c.ContainerType.Equals(AContainer.ContainerTypeIceBin))
                    {
                        return false;
                    }
                }
                return true;
            }
            // Other deliveries reject any full container of a configurable product before the base
            // rules apply.
            foreach (IContainer c in containerItemMapping.ExtraLoad)
            {
                if (c.IsFull && c.FullProduct.IsConfigurable)
                {
                    return false;
                }
            }
            return base.AllowsContainerAsExtraLoad();
        }

        /// <summary>
        /// Returns the first matching tracked outbound item in item order, or null. Both extra-load
        /// adding and the storage-location check use it, so they agree on which containers need a
        /// new item.
        /// </summary>
        protected DeliveryItem GetFirstItem4Extraload(IContainer container)
        {
            string matnr = container.IsFull ? container.MatNrFull : container.MatNrEmpty;
            foreach (Vallalor.Babel.BO.DeliveryItem item in delivery.Items)
            {
                if (item.IsFittingItemType(DeliveryItemType.Outbound) && item.MatNr.Equals(matnr) && item.IsTracked && item.LgOrt.Equals(container.StorageLoc))
                {
                    return item;
                }
            }
            return null;
        }

        public override void RemovePickedContainer()
        {
            // Unpicks from every item. A pallet and each of its cylinders are removed separately,
            // while a single container is removed on its own.
            List<BO.DeliveryItem> deleteList = new List<BO.DeliveryItem>();

            foreach (Vallalor.Babel.BO.DeliveryItem dlvItem in (Deliverable as Delivery).Items)
            {
                if (pallet != null)
                {
                    if (dlvItem.ContainerIsAlreadyPicked(pallet))
                    {
                        dlvItem.RemovePickedContainer(pallet);
                    }
                    // cylinders
                    foreach (Cylinder cyl in pallet.Cylinder)
                    {
                        if (dlvItem.ContainerIsAlreadyPicked(cyl))
                        {
                            dlvItem.RemovePickedContainer(cyl);
                        }
                    }
                }
                else
                {
                    if (dlvItem.ContainerIsAlreadyPicked(container))
                    {
                        // add untracked content (if full ice bin container) again
                        if((container as IceBin) != null && container.IsFull)
                        {
                            // The cloned content's quantity is negated so the untracked helper
                            // books the bin's content back with the opposite sign.
                            MassProduct content = (MassProduct)(container as IceBin).Content.Clone();
                            content.Quantity = -content.Quantity;
                            PickingHelperFactory.GetInstance(Deliverable, content, "02").AddUntracked();
                        }
                        // remove picked container
                        dlvItem.RemovePickedContainer(container);
                    }
                }
                // delete all not needed newly created deliveryItems
                if (dlvItem.QuantityOrdered == 0 && dlvItem.PickedContainerCount==0 && dlvItem.Product.IsContainerProduct)
                {
                    // Collected rather than removed here because the loop is enumerating the same
                    // Items collection.
                    deleteList.Add(dlvItem);
                }
            }
            // delete all
            foreach (DeliveryItem dlvItem in deleteList)
            {
                Deliverable.Items.Remove(dlvItem);
            }
        }
        
        public override BabelDialogResult ShowNotNeededDialog()
        {
            return ShowNotNeededDialog(containerItemMapping.ExtraLoad);
        }

        public override BabelDialogResult ShowNotNeededInformation()
        {
            // For a component delivery where the user may change materials and the only extra load
            // is the current container, an exception is raised for the caller instead of showing
            // the dialog.
            if (delivery.IsComponent && session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP") && session.User.Credentials.IsValidTransaction(Transactions.MdmChangeMaterial) && containerItemMapping.ExtraLoad.Count==1 && Container.Equals(containerItemMapping.ExtraLoad[0]))
            {
                throw new ContainerNotNeededException();
            }
            else
            {
                return ShowNotNeededInformation(containerItemMapping.ExtraLoad);
            }
        }

        public override IWorkflowController ProcessPallet(IContainerAction containerAction)
        {
            // With PICK_PALLET_NO_DIALOG, an empty pallet or one not yet picked is taken whole
            // without asking, before the base processing runs.
            if (container is Pallet && session.User.ParameterActive("PICK_PALLET_NO_DIALOG"))
            {
                if ((container as Pallet).Cylinder.Count == 0 || !ContainerIsAlreadyPicked())
                {
                    session.PalletProcessingMode = PalletDialogResult.TakePallet;
                }
            }
            return base.ProcessPallet(containerAction);
        }

        protected void CheckExtraLoadStorageLocation()
        {
            // Gathers every container whose new item would sit in a different storage location
            // into one exception, so all of them are reported together.
            WrongStorageLocationException wrongStoExceptions = null;
            foreach (IContainer c in containerItemMapping.ExtraLoad)
            {
                DeliveryItem dlvItem = GetFirstItem4Extraload(c);
                // Only containers that need a new item are checked, since a reused item already
                // matches the container's location.
                if (dlvItem == null)
                {
                    DeliveryItemCreator dlvItemCreator = new DeliveryItemCreator(delivery, DeliveryItemType.Outbound);
                    string correctStoLoc = dlvItemCreator.GetStorageLocation(c, GetStatus4ExtraLoadItem(c));
                    if (!correctStoLoc.Equals(c.StorageLoc))
                    {
                        if (wrongStoExceptions == null)
                        {
                            wrongStoExceptions = new WrongStorageLocationException(c, correctStoLoc);
                        }
                        else
                        {
                            wrongStoExceptions.AddContainer(c, correctStoLoc);
                        }
                    }
                }
            }
            if (wrongStoExceptions != null)
            {
                throw wrongStoExceptions;
            }
        }

        protected string GetStatus4ExtraLoadItem(IContainer container)
        {
            // Pallets and ice bins always get status "01". Other containers keep their own status.
            if ((container is Pallet) || (container is IceBin))
            {
                return "01";
            }
            else
            {
                return container.Status;
            }
        }
    }
}
