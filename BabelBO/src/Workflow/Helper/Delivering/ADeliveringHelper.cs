/*
 * Holds the shared state and checks for placing scanned containers on a delivery item by item. A
 * scan is handled as a list of the pallet plus its cylinders, or of the single container.
 * ContainerNeeded maps that list onto the delivery's fitting items through MapContainerList2Items
 * and keeps the result in containerItemMapping, which AddContainer, AddContainerAsExtraload and
 * AllowsContainerAsExtraLoad then read, so ContainerNeeded has to run first. Unmapped containers
 * become extra load, joining a tracked item with the same material and storage location or a newly
 * created item, while full ice bins pass their content to a second helper from
 * DeliveringHelperFactory as untracked quantity. The remaining methods check division, customer
 * ownership, picking numbers and earlier deliveries, and show the matching dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.DataAccess;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Workflow.Helper.Delivering {
  public abstract class ADeliveringHelper : AHelper, IDeliveringHelper {
        #region Attribute
        /// <summary>
        /// Static, so all helper instances share one session object.
        /// </summary>
        private static BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Rebuilt from the current pallet or container by IsCorrectDivision, ContainerNeeded and
        /// IsCorrectCustomer; AddContainerAsExtraload walks whichever list was built last.
        /// </summary>
        private List<IContainer> containers = new List<IContainer>();

        /// <summary>
        /// Filled through the Deliverable setter; it stays null when the deliverable is not a
        /// Delivery.
        /// </summary>
        private Delivery delivery;
        private DeliveryItemType deliveryItemType;
        /// <summary>
        /// Set by ContainerNeeded and null until then.
        /// </summary>
        protected ContainerItemMapping containerItemMapping;

        #endregion

        #region Constructor
        
        /// <summary>
        /// Assigning Deliverable goes through the overridden setter below, which is what fills the
        /// delivery field.
        /// </summary>
        internal ADeliveringHelper(IDeliverable deliverable, IContainer container, DeliveryItemType deliveryItemType)
            : base(deliverable, container) {
            this.deliveryItemType = deliveryItemType;
            this.Container = container;
            this.Deliverable = deliverable;
        }

        #endregion

        #region IDeliveringHelper Member

        #region Abstract

        public abstract bool IsForTransaction();

        public abstract bool IsForDelivery();

        public abstract void ShowNotForTransactionDialog();

        #endregion

        #region Virtual

        public bool IsCorrectDivision() {
            // Division is enforced only on non-stock deliveries with DELIVER_ON_SPART_LEVEL
            // active.
            if (Delivery.IsStock || Delivery.IsStockCC || !session.User.ParameterActive(Parameters.DELIVER_ON_SPART_LEVEL)) {
                return true;
            }

            // An empty division means the delivery has no division yet, so the first scanned
            // container with a full product sets it. Every later container must then match that
            // division.
            if (Delivery.Spart.Equals(string.Empty) && Container.FullProduct != null) {
                Delivery.Spart = Container.FullProduct.Spart;
            }

            // Example: with an empty division and a pallet whose cylinders carry division "10" and
            // then "20", the first sets Delivery.Spart to "10" and the second shows the
            // wrong-division dialog and returns false. A division set here stays on the delivery
            // even when the check fails, and containers without a full product are not compared.
            containers = new List<IContainer>();
            if (pallet != null) {
                containers.Add(pallet);
                foreach (Cylinder cylinder in pallet.Cylinder) {
                    containers.Add(cylinder);
                }
            }
            else {
                containers.Add(container);
            }

            foreach (IContainer container in containers) {
                if (container.FullProduct != null && Delivery.Spart.Equals(string.Empty)) {
                    Delivery.Spart = container.FullProduct.Spart;
                }
                if (container.FullProduct != null && !container.FullProduct.Spart.Equals(Delivery.Spart)) {
                    BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_WRONG_SPART), container.FullProduct.ProductNumber, container.FullProduct.Spart, Delivery.Spart), this.manager.GetString(LanguageKeys.CONTAINER) + " " + container.Barcode);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Only items of this helper's item type count; a pallet counts as delivered when the
        /// pallet or any of its cylinders is already on such an item.
        /// </summary>
        public virtual bool ContainerIsAlreadyDelivered() {
            foreach (DeliveryItem item in this.Deliverable.Items) {
                if (item.IsFittingItemType(deliveryItemType)) {
                    if (pallet != null) {
                        if (item.ContainerIsAlreadyDelivered(pallet)) {
                            return true;
                        }
                        foreach (Cylinder cylinder in pallet.Cylinder) {
                            if (item.ContainerIsAlreadyDelivered(cylinder)) {
                                return true;
                            }
                        }
                    }
                    else {
                        if (item.ContainerIsAlreadyDelivered(Container)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike ContainerIsAlreadyDelivered, this searches the scanned offline ticket with no
        /// item-type filter. It takes every delivery on the ticket and on its shipment, plus their
        /// claims except one numbered like this delivery. This deliverable's own items are included
        /// only when the ticket has no deliveries, and any item holding the pallet, one of its
        /// cylinders or the single container makes the result true.
        /// </summary>
        public virtual bool ContainerIsAlreadyProcessed() {
            List<DeliveryItem> items = new List<DeliveryItem>();
            if (session.ScannedOfflineTicket.Deliveries.Count == 0) {
                foreach (DeliveryItem item in this.Deliverable.Items) {
                    items.Add(item);
                }
            }
            foreach (Delivery delivery in session.ScannedOfflineTicket.Deliveries) {
                foreach (DeliveryItem item in delivery.Items) {
                    items.Add(item);
                }
                foreach (Delivery claim in delivery.Claims) {
                    if (!claim.Number.Equals(this.delivery.Number)) {
                        foreach (DeliveryItem item in claim.Items) {
                            items.Add(item);
                        }
                    }
                }
            }
            if (session.ScannedOfflineTicket.Shipment != null) {
                foreach (Delivery delivery in session.ScannedOfflineTicket.Shipment.Deliveries) {
                    foreach (DeliveryItem item in delivery.Items) {
                        items.Add(item);
                    }
                    foreach (Delivery claim in delivery.Claims) {
                        if (!claim.Number.Equals(this.delivery.Number)) {
                            foreach (DeliveryItem item in claim.Items) {
                                items.Add(item);
                            }
                        }
                    }
                }
            }
            foreach (DeliveryItem item in items) {
                if (pallet != null) {
                    if (item.ContainerIsAlreadyDelivered(pallet)) {
                        return true;
                    }
                    foreach (Cylinder cylinder in pallet.Cylinder) {
                        if (item.ContainerIsAlreadyDelivered(cylinder)) {
                            return true;
                        }
                    }
                }
                else {
                    if (item.ContainerIsAlreadyDelivered(Container)) {
                        return true;
                    }
                }
            }
            return false;
        }

        protected void HandleDeliveryItem(DeliveryItem item) {
            // An item is dropped only when nothing is delivered, ordered or picked on it, so
            // ordered items stay even after their last container leaves.
            if (item.QuantityDelivered == 0 && item.QuantityOrdered == 0 && item.PickedContainerCount == 0) {
                this.Deliverable.Items.Remove(item);
            }
        }

        /// <summary>
        /// For a pallet, matched items are collected and cleaned up after the loop, because
        /// removing from Items inside its own foreach would change the collection being enumerated.
        /// An item holding several cylinders is collected once per cylinder.
        /// </summary>
        public void RemoveDeliveredContainer() {
            List<DeliveryItem> itemsToRemove = new List<DeliveryItem>();
            foreach (DeliveryItem item in this.Deliverable.Items) {
                if (pallet != null) {
                    if (item.ContainerIsAlreadyDelivered(pallet)) {
                        item.RemoveDeliveredContainer(pallet);
                        itemsToRemove.Add(item);
                    }
                    foreach (Cylinder cylinder in pallet.Cylinder) {
                        if (item.ContainerIsAlreadyDelivered(cylinder)) {
                            item.RemoveDeliveredContainer(cylinder);
                            itemsToRemove.Add(item);
                        }
                    }
                    continue;
                }
                // A single container sits on at most one item, so the loop stops right after
                // the first match.
                if (item.ContainerIsAlreadyDelivered(Container)) {
                    if (Container is IceBin &&
                            Container.IsFull) {
                        // AddMappedContainer hands a full ice bin's mapped content to
                        // AddUntracked. Here a clone with its quantity negated, for example 12
                        // becoming -12, goes to the same call, and the original content object
                        // keeps its quantity.
                        MassProduct untracked = (MassProduct)((IceBin)Container).Content.Clone();
                        untracked.Quantity = -(untracked.Quantity);

                        DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, untracked).AddUntracked();
                    }

                    item.RemoveDeliveredContainer(Container);
                    
                    // Removal inside the loop is directly followed by break, so the changed
                    // collection is not enumerated further.
                    HandleDeliveryItem(item);
                    break;
                }
            }
            foreach (DeliveryItem item in itemsToRemove) {
                HandleDeliveryItem(item);
            }
            // On claims, once no item holds a delivered container the division is cleared, so the
            // next container passing IsCorrectDivision can set it anew.
            if (session.User.ParameterActive(Parameters.DELIVER_ON_SPART_LEVEL)) {
                if (Delivery.IsClaim) {
                    foreach (DeliveryItem item in Delivery.Items) {
                        if (item.DeliveredContainerCount > 0) {
                            return;
                        }
                    }
                    Delivery.Spart = string.Empty;
                }
            }
        }
        #endregion
        #endregion


        public override Vallalor.Babel.BO.IDeliverable Deliverable {
            get {
                return this.delivery;
            }
            set {
                this.delivery = value as Delivery;
            }
        }

        public void UnlockContainer() {
            session.UnlockContainer(container);
        }
        #region Internal

        #region Properties
        /// <summary>
        /// Online, a container not yet found on the offline ticket gets the base buttons.
        /// Otherwise, in either branch, the value is 3 for a pallet with cylinders, 1 for a pallet
        /// without cylinders and 7 for any other container. A value equal to
        /// PalletDialogButtons.TakePallet is returned as None.
        /// </summary>
        public override byte PalletDialogButtons2Display {
            get {
                byte buttons;
                if (session.BabelIsOnline) {
                    if (!ContainerIsAlreadyProcessed()) {
                        return base.PalletDialogButtons2Display;
                    }
                    buttons = container is Pallet ? ((Pallet)container).Cylinder.Count > 0 ? (byte)3 : (byte)1 : (byte)7;
                }
                else {
                    buttons = container is Pallet ? ((Pallet)container).Cylinder.Count > 0 ? (byte)3 : (byte)1 : (byte)7;
                }
                return buttons == PalletDialogButtons.TakePallet ? PalletDialogButtons.None : buttons;
            }
        }

        protected Delivery Delivery {
            get {
                return this.delivery;
            }
        }
        #endregion
        #region AHelper members
        /// <summary>
        /// Each mapping entry adds its container to its item. A full ice bin whose content was
        /// matched too (ContentMapped) also books that content as untracked, through a helper
        /// created for the content.
        /// </summary>
        public override void AddMappedContainer(ContainerItemMapping mapping) {
            IContainer container;
            DeliveryItem item;
            foreach (DictionaryEntry entry in mapping.Mapping) {
                container = entry.Key as IContainer;
                item = entry.Value as DeliveryItem;
                item.AddDeliveredContainer(container);

                if (container is IceBin &&
                            container.IsFull &&
                            ((IceBin)container).ContentMapped) {
                    DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, ((IceBin)container).Content).AddUntracked();
                }
            }
        }

        /// <summary>
        /// A full container of a configurable product blocks extra load, except on a GM delivery
        /// where the container carries neither AufNr nor PosNr. A full ice bin with unmapped
        /// content needs the content helper's consent. For a new delivery the base check is skipped
        /// and the result is true.
        /// </summary>
        public override bool AllowsContainerAsExtraLoad() {
            foreach (IContainer container in containerItemMapping.ExtraLoad) {
                if (container.IsFull && container.FullProduct.IsConfigurable
                        && (!delivery.IsGmDelivery || !container.AufNr.Equals(string.Empty) || !container.PosNr.Equals(string.Empty))) {
                    return false;
                }
                if (container is IceBin && container.IsFull && !((IceBin)container).ContentMapped) {
                    if (!DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, ((IceBin)container).Content).AllowsUntrackedAsExtraLoad()) {
                        return false;
                    }
                }
            }
            if (!delivery.IsNew) {
                return base.AllowsContainerAsExtraLoad();
            }
            return true;
        }

        //! - returns a ContainerItemMapping - checks all passed Container's in List<IContainer> if possible to map into DeliveryItem
        public ContainerItemMapping MapContainerList2Items(Delivery delivery, List<IContainer> list, DeliveryItemType deliveryItemType) {
            ContainerItemMapping containerItemMapping = new ContainerItemMapping();

            // Counts run in this table keyed by item, starting at QuantityDelivered, so the items
            // themselves are not changed while mapping; each mapped container raises its item's
            // count by one.
            Hashtable delQtys = new Hashtable();
            foreach (DeliveryItem item in delivery.Items) {
                if (item.IsFittingItemType(deliveryItemType)) {
                    delQtys.Add(item, item.QuantityDelivered);
                }
            }
            bool mapped;
            string material;
            DeliveryItem deliveryItem;
            decimal delQty;
            // Ice bin flags are reset first, so a previous mapping run leaves no trace.
            foreach (IContainer container in list) {
                if (container is IceBin) {
                    ((IceBin)container).ContainerMapped = false;
                    ((IceBin)container).ContentMapped = false;
                }
                mapped = false;
                material = container.IsFull ? container.MatNrFull : container.MatNrEmpty;

                // An item takes the container when material and storage location match, its count
                // is below QuantityOrdered and the sales order assignment fits. The picking number
                // must also be absent, not contain the item's delivery number, or equal the item's
                // Oid. Hashtable enumeration order is not insertion order, so with several fitting
                // items the item order does not decide which one gets the container. Example: one
                // item ordered 2 with 1 delivered and three cylinders of that material scanned
                // together: the first raises the count to 2 and the other two become extra load.
                foreach (DictionaryEntry entry in delQtys) {
                    deliveryItem = (DeliveryItem)entry.Key;
                    if (deliveryItem.MatNr.Equals(material) &&
                            CheckItemLgOrt(container, deliveryItemType, deliveryItem, delivery)) {
                        delQty = (decimal)entry.Value;
                        if (delQty < deliveryItem.QuantityOrdered &&
                                CheckSalesOrderAssignment(container, deliveryItem)) {

                            if ((container.PickingNumber == null || container.PickingNumber.IndexOf(deliveryItem.DeliveryNumber) < 0) ||
                                    container.PickingNumber.Equals(deliveryItem.Oid)) {
                                delQtys[deliveryItem] = ++delQty;
                                containerItemMapping.Add(container, deliveryItem);
                                // A full ice bin counts as mapped only when the content helper
                                // reports its untracked content as needed; otherwise it is still
                                // mapped to the item but also added to extra load, with
                                // ContentMapped false.
                                if (AContainer.ContainerTypeIceBin.Equals(container.ContainerType) && container.IsFull) {
                                    ((IceBin)container).ContainerMapped = true;
                                    mapped = DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, ((IceBin)container).Content).UntrackedNeeded();
                                    ((IceBin)container).ContentMapped = mapped;
                                }
                                else {
                                    mapped = true;
                                }
                                break;
                            }
                        }
                    }
                }
                if (!mapped) {
                    containerItemMapping.AddExtraLoad(container);
                }
            }
            return containerItemMapping;
        }

        private bool CheckItemLgOrt(IContainer c, DeliveryItemType deliveryItemType, DeliveryItem item, Delivery delivery) {
            if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) || deliveryItemType.Equals(DeliveryItemType.Claim)) {
                if (delivery.IsCustomerDelivery) { // Be Aware of the SAP Customer Stock issue where customer returns and claims can have any LgOrt 
                    return true;
                }
            }
            if (c.StorageLoc.Equals(item.LgOrt)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when every container of the scan found an item; the mapping and the
        /// container list kept here are what the Add methods and AllowsContainerAsExtraLoad later
        /// read.
        /// </summary>
        public override bool ContainerNeeded() {
            containers = new List<IContainer>();
            if (pallet != null) {
                containers.Add(pallet);
                foreach (Cylinder cylinder in pallet.Cylinder) {
                    containers.Add(cylinder);
                }
            }
            else {
                containers.Add(container);
            }
            containerItemMapping = MapContainerList2Items(delivery, containers, deliveryItemType);
            return !containerItemMapping.HasExtraLoad;
        }

        public override void AddContainer() {
            AddMappedContainer(containerItemMapping);
        }

        /// <summary>
        /// Mapped containers are added first. Each container the mapping lacks then joins the first
        /// tracked item with the same material and storage location, or goes onto a new item
        /// created with the extra-load status. Full ice bins with unmapped content and a known
        /// product also add that content as untracked extra load, whether or not the bin itself was
        /// mapped.
        /// </summary>
        public override void AddContainerAsExtraload() {
            AddMappedContainer(containerItemMapping);

            DeliveryItem item;
            DeliveryItemCreator deliveryItemCreator;
            foreach (IContainer container in containers) {
                if (!containerItemMapping.Mapping.Contains(container)) {
                    item = GetFirstItem4Extraload(container);
                    if (item != null) {
                        item.AddDeliveredContainer(container);
                    }
                    else {
                        deliveryItemCreator = new DeliveryItemCreator(this.delivery, this.deliveryItemType);
                        item = deliveryItemCreator.CreateDeliveryItem(container, GetStatus4ExtraLoadItem(container, deliveryItemType));
                    }
                }
                if (container is IceBin &&
                            container.IsFull &&
                            !((IceBin)container).ContentMapped &&
                            ((IceBin)container).Content.Product != null) {
                    DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, ((IceBin)container).Content).AddUntrackedAsExtraload();
                }
            }
        }

        /// <summary>
        /// Example: on a delivery, a full cylinder gets "02" and an empty one "01", while on a
        /// return every container gets "01". Pallets always get "01", and ice bins get "01" except
        /// on claims, where a full one gets "02".
        /// </summary>
        protected string GetStatus4ExtraLoadItem(IContainer container, DeliveryItemType deliveryItemType) {
            string status = deliveryItemType == DeliveryItemType.AnyReturn || container.IsEmpty ? "01" : "02";
            if (container is Pallet || (container is IceBin && !deliveryItemType.Equals(DeliveryItemType.Claim))) {
                status = "01";
            }
            return status;
        }

        public virtual bool IsCorrectCustomer() {
            // These delivery kinds, and returns with RETURN_CUST_CONT_UPDATE_OWNER active, skip
            // the ownership check.
            if (delivery.IsStock || delivery.IsStockCC || delivery.IsComponent || delivery.IsGmDelivery ||
                    ((delivery.ShipToCustomer != null && delivery.ShipToCustomer.IsMesserPlantCustomer) || delivery.IsReturnsPO)) {
                return true;
            }
            if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) && session.User.ParameterActive(Parameters.RETURN_CUST_CONT_UPDATE_OWNER)) {
                return true;
            }

            containers = new List<IContainer>();
            if (pallet != null) {
                containers.Add(pallet);
                foreach (Cylinder cylinder in pallet.Cylinder) {
                    containers.Add(cylinder);
                }
            } else {
                containers.Add(container);
            }
            CustomerContact contact;
            // A customer-owned container of a customer-owned product that belongs to another
            // customer than the ship-to party passes only when the sold-to customer has a WE
            // contact for that customer. The first container without one shows the mismatch dialog
            // and returns false.
            foreach (IContainer container in containers) {
                if (container.FullProduct != null) {
                    if (container.FullProduct.IsCustomerOwned) {
                        if (container.IsCustomerOwned && !container.CustomerNumber.Equals(delivery.ShipToParty)) {
                            contact = delivery.SoldToCustomer.GetContact(NAD.PARTNER_FUNCTION_WE, container.CustomerNumber);
                            if (contact == null) {
                                BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_CUSTOMEROWNED_MISMATCH), container.Barcode, container.CustomerNumber.CutLeadingZeros(), delivery.ShipToParty.CutLeadingZeros()), this.manager.GetString(LanguageKeys.CONTAINER) + " " + container.Barcode);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false, meaning free for this delivery, when the picking number is empty or
        /// contains the delivery number. It also returns false on non-stock deliveries with a
        /// shipment when the picking number contains the shipment number; any other picking number
        /// marks the container as picked for another document.
        /// </summary>
        protected bool ContainerPicked4OtherDelivery() {
            if (container.PickingNumber.Equals(string.Empty)) {
                return false;
            }
            if (container.PickingNumber.IndexOf(delivery.Number) > -1) {
                return false;
            }
            if (!delivery.IsStock && !delivery.IsStockCC &&
                        !delivery.ShipmentNumber.Equals(string.Empty) &&
                        container.PickingNumber.IndexOf(delivery.ShipmentNumber) > -1) {
                return false;
            }
            return true;
        }

        //! - returns the first matching DeliveryItem in delivery - checks for item type, material, tracked and storage location
        protected DeliveryItem GetFirstItem4Extraload(IContainer container) {
            // Returns and empty containers are matched on the empty material, so a full container
            // on a return is looked up by MatNrEmpty.
            string material = deliveryItemType == DeliveryItemType.AnyReturn || container.IsEmpty ? container.MatNrEmpty : container.MatNrFull;
            foreach (DeliveryItem item in delivery.Items) {
                if (item.IsFittingItemType(deliveryItemType) &&
                    item.MatNr.Equals(material) &&
                    item.IsTracked &&
                    item.LgOrt.Equals(container.StorageLoc)) {
                    return item;
                }
            }
            return null;
        }

        public void ShowAlreadyProcessedDialog() {
            BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString(LanguageKeys.ERROR_DELIVERY_ALREADY_DELIVERED));
        }

        #endregion

        #region Public

        #region Properties

        public DeliveryItemType DeliveryItemType {
            get {
                return deliveryItemType;
            }
        }
        #endregion

        #region Methods Abstract

        public virtual BabelDialogResult ShowAlreadyDeliveredDialog() {
            string type = string.Empty;
            // An unlisted container type leaves the type text empty in the message.
            switch (container.ContainerType) {
                case AContainer.ContainerTypeCylinder:
                    type = this.manager.GetString(LanguageKeys.CYLINDER);
                    break;
                case AContainer.ContainerTypeBundle:
                    type = this.manager.GetString(LanguageKeys.BUNDLE);
                    break;
                case AContainer.ContainerTypeIceBin:
                    type = this.manager.GetString(LanguageKeys.ICEBIN);
                    break;
                case AContainer.ContainerTypePallet:
                    type = this.manager.GetString(LanguageKeys.PALLET);
                    break;
                case AContainer.ContainerTypeGeneric:
                    type = this.manager.GetString(LanguageKeys.GENERIC_CONTAINER);
                    break;
            }
            // The OK or Cancel answer is handed back to the caller.
            return BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_CONTAINER_ALREADY_DELIVERED), type, container.Barcode), string.Empty, BabelMessageBoxButtons.OKCancel);
        }

        public virtual void ShowNotForDeliverDialog() {
            BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_CONTAINER_NOT_FOR_DELIVER), container.Barcode));
        }

        public virtual void ShowNotForReturnDialog() {
            // The message gets the container's stock type with ": " in front, not its barcode.
            BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.GM_WRONG_STOCKTYPE), ": " + container.GetStockTypeString()));
        }

        public virtual void ShowNotForClaimDialog() {
            BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_CONTAINER_NOT_FOR_CLAIM), container.Barcode));
        }

        public virtual void ShowNotForComponentDialog() {
            BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_CONTAINER_NOT_FOR_COMPONENT), container.Barcode));
        }

        public virtual void ShowNotForDeliveryDialog() {
            BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_CONTAINER_PICKED_FOR_OTHER_DOC), container.Barcode));
        }

        #endregion
        #endregion


        #endregion
    }
}
