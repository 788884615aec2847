/*
 * SortingArea keeps two lists of deliverables, empties and fulls, plus lists of added and removed
 * container positions and missing-movement records, all tied to one booking date that is fixed
 * when the area is created. Callers fill and empty the two groups through AddDeliverable and
 * RemoveDeliverable, keyed by SelectionItemType. The container views are not stored.
 * GetAllScannedContainer, GetContainer and ContainerCount rebuild them on each call through
 * InitEmpties and InitFulls, which turn each item's containers into ContainerListPosition entries
 * tagged with their group and a position type. Status decides which group GetContainer shows, and
 * missing-movement records are appended per container and removed by container id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Vallalor.Babel.BO;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Process
{
    /// <summary>
    /// Groups scanned deliverables into empties and fulls so they can be posted with a single
    /// booking date.
    /// </summary>
    public class SortingArea
    {
        /// <summary>
        /// Set only in the constructor and never reassigned, so every posting from this area shares
        /// the same date string.
        /// </summary>
        string bookingDate;
        /// <summary>
        /// Holds the enum's default value until Status is assigned, and GetContainer switches on
        /// it.
        /// </summary>
        SelectionItemType selectionItemType;

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        List<IContainer> container = new List<IContainer>();
        /// <summary>
        /// No method in this class adds to this list, so it changes only through the
        /// RemovedContainer property, which returns this same instance.
        /// </summary>
        [XmlElement(ElementName = "RemovedContainer"), 
        XmlArrayItem("RemovedContainerItem", typeof(ContainerListPosition)), 
        XmlArray("RemovedContainerCollection")]
        List<ContainerListPosition> removedContainer = new List<ContainerListPosition>();
        /// <summary>
        /// Like removedContainer, this list changes only through the AddedContainer property, which
        /// returns the instance itself.
        /// </summary>
        [XmlElement(ElementName = "AddedContainer"),
        XmlArrayItem("AddedContainerItem", typeof(ContainerListPosition)),
        XmlArray("AddedContainerCollection")]
        List<ContainerListPosition> addedContainer = new List<ContainerListPosition>();
        /// <summary>
        /// The XmlArrayItem attributes give each concrete deliverable type its own element name
        /// inside the collection, so the list can hold mixed movement types.
        /// </summary>
        [XmlElement(ElementName = "Fulls"),
        XmlArrayItem("Delivery", typeof(Delivery)),
        XmlArrayItem("ProductionOrderMovement", typeof(ProductionOrderMovement)),
        XmlArrayItem("ChangeStoreMovement", typeof(ChangeStoreLocMovement)),
        XmlArrayItem("ChangePlantMovement", typeof(ChangePlantMovement)),
        XmlArrayItem("CostcenterMovement", typeof(CostcenterMovement)),
        XmlArrayItem("PosInvMovement", typeof(PosInvMovement)),
        XmlArrayItem("ProdPlantStorLocMovement", typeof(ProdPlantStorLocMovement)),
        XmlArrayItem("GoodsReceiptMovement", typeof(GoodsReceiptMovement)),
        XmlArray("FullCollection")]
        List<IDeliverable> fulls = new List<IDeliverable>();
        /// <summary>
        /// Mirrors fulls with the same type-to-element mapping, under the EmptieCollection array
        /// name.
        /// </summary>
        [XmlElement(ElementName = "Empties"),
        XmlArrayItem("Delivery", typeof(Delivery)),
        XmlArrayItem("ProductionOrderMovement", typeof(ProductionOrderMovement)),
        XmlArrayItem("ChangeStoreMovement", typeof(ChangeStoreLocMovement)),
        XmlArrayItem("ChangePlantMovement", typeof(ChangePlantMovement)),
        XmlArrayItem("CostcenterMovement", typeof(CostcenterMovement)),
        XmlArrayItem("PosInvMovement", typeof(PosInvMovement)),
        XmlArrayItem("ProdPlantStorLocMovement", typeof(ProdPlantStorLocMovement)),
        XmlArrayItem("GoodsReceiptMovement", typeof(GoodsReceiptMovement)),
        XmlArray("EmptieCollection")]
        List<IDeliverable> empties = new List<IDeliverable>();

        /// <summary>
        /// Collects containers with a missing movement, together with the booking date, for later
        /// reporting.
        /// </summary>
        [XmlElement(ElementName = "MissingMvt")]
        List<ZMCT_MISSING_MVT> missingMvt = new List<ZMCT_MISSING_MVT>();

        /// <summary>
        /// The date is stored as given, with no parsing or checks, and Status is left at its
        /// default.
        /// </summary>
        public SortingArea(string date)
        {
            this.bookingDate = date;
        }

        /// <summary>
        /// Serialized as a MissingMvtCollection element with one Missing element per record.
        /// </summary>
        [XmlArray("MissingMvtCollection"), XmlArrayItem("Missing")]
        public List<ZMCT_MISSING_MVT> MissingMvt
        {
            get { return missingMvt; }
        }


        /// <summary>
        /// The booking date of the SortingArea.
        /// All backbookings (ChangeStore) and postings (Delivery) that are posted from this area use this date.
        /// </summary>
        public string BookingDate
        {
            get { return bookingDate; }
        }

        /// <summary>
        /// Empties are listed before fulls.
        /// </summary>
        public List<ContainerListPosition> GetAllScannedContainer()
        {
            List<ContainerListPosition> clps = new List<ContainerListPosition>();
            // Both helpers append to the same list. Example: an empties delivery item with 2
            // delivered containers and a fulls goods-movement item with 3 picked containers give 5
            // positions, and the 2 empties come first.
            InitEmpties(clps);
            InitFulls(clps);

            return clps;
        }

        /// <summary>
        /// Lists only the group selected by Status; any other value gives an empty list.
        /// </summary>
        public List<ContainerListPosition> GetContainer()
        {
            List<ContainerListPosition> clps = new List<ContainerListPosition>();
            // A Status that is neither Empties nor Fulls matches no case, so neither helper runs.
            switch (Status)
            {
                case SelectionItemType.Empties:
                    InitEmpties(clps);
                    break;
                case SelectionItemType.Fulls:
                    InitFulls(clps);
                    break;
            }

            return clps;
        }

        /// <summary>
        /// Flattens the containers of each empties deliverable into list positions; delivery items
        /// use delivered containers, other items use picked containers.
        /// </summary>
        public void InitEmpties(List<ContainerListPosition> clps)
        {
            // A single variable is reused for every position, and each new position is added to
            // clps right after it is built.
            ContainerListPosition clp = null;
            foreach (IDeliverable deliverable in empties)
            {
                //Don't add internal backbookings, in process saSortingArea.
                if ((deliverable is ChangeStoreLocMovement) && (deliverable as ChangeStoreLocMovement).To.Equals("0002"))
                {
                    // This branch is reached only for a ChangeStoreLocMovement whose To equals
                    // "0002". A ChangePlantMovement is kept and its containers are listed, while
                    // any other such movement is skipped whole.
                    if (deliverable is ChangePlantMovement)
                    {
                        //ChangePlantMovement from FromSortingAreaOperation is displayed
                    }
                    else
                    {
                        continue;
                    }
                }
                foreach (IItem item in deliverable.Items)
                {
                    clp = null;
                    if (item is DeliveryItem)
                    {
                        // One position is added for each delivered container index from 0 to
                        // DeliveredContainerCount minus 1, so a count of zero adds nothing for the
                        // item.
                        for (int i = 0; i < ((DeliveryItem)item).DeliveredContainerCount; i++)
                        {
                            clp = new ContainerListPosition(((DeliveryItem)item).GetDeliveredContainer(i));
                            clp.PositionType = ContainerListPositionType.Delivery;
                            clp.Status = SelectionItemType.Empties;
                            clps.Add(clp);
                        }
                    }
                    else
                    {
                        for (int count = 0; count < item.PickedContainerCount; count++)
                        {
                            clp = new ContainerListPosition(item.GetPickedContainer(count));
                            // The position type depends on both the item and its deliverable. A
                            // GMItem gives CostCenter under a CostcenterMovement, ProductionOrder
                            // under a ProductionOrderMovement and GoodsMovement otherwise, and any
                            // other item gives Unchanged.
                            if (item is GMItem)
                            {
                                if (deliverable is CostcenterMovement)
                                {
                                    clp.PositionType = ContainerListPositionType.CostCenter;
                                }
                                else if (deliverable is ProductionOrderMovement)
                                {
                                    clp.PositionType = ContainerListPositionType.ProductionOrder;
                                }
                                else
                                {
                                    clp.PositionType = ContainerListPositionType.GoodsMovement;
                                }
                            }
                            else
                            {
                                clp.PositionType = ContainerListPositionType.Unchanged;
                            }
                            clp.Status = SelectionItemType.Empties;
                            clps.Add(clp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as InitEmpties but for fulls, without skipping any backbookings.
        /// </summary>
        public void InitFulls(List<ContainerListPosition> clps)
        {
            ContainerListPosition clp = null;
            // Every deliverable in fulls is walked, including ChangeStoreLocMovements to "0002",
            // which InitEmpties would skip.
            foreach (IDeliverable deliverable in fulls)
            {
                foreach (IItem item in deliverable.Items)
                {
                    clp = null;
                    if (item is DeliveryItem)
                    {
                        for (int i = 0; i < ((DeliveryItem)item).DeliveredContainerCount; i++)
                        {
                            clp = new ContainerListPosition(((DeliveryItem)item).GetDeliveredContainer(i));
                            clp.Status = SelectionItemType.Fulls;
                            clp.PositionType = ContainerListPositionType.Delivery;
                            clps.Add(clp);
                        }
                    }
                    else
                    {
                        for (int count = 0; count < item.PickedContainerCount; count++)
                        {
                            // Uses the same position type rules as InitEmpties, so a container
                            // maps to the same type whichever group holds it.
                            clp = new ContainerListPosition(item.GetPickedContainer(count));
                            clp.Status = SelectionItemType.Fulls;
                            if (item is GMItem)
                            {
                                if (deliverable is CostcenterMovement)
                                {
                                    clp.PositionType = ContainerListPositionType.CostCenter;
                                }
                                else if (deliverable is ProductionOrderMovement)
                                {
                                    clp.PositionType = ContainerListPositionType.ProductionOrder;
                                }
                                else
                                {
                                    clp.PositionType = ContainerListPositionType.GoodsMovement;
                                }
                            }
                            else
                            {
                                clp.PositionType = ContainerListPositionType.Unchanged;
                            }
                            clps.Add(clp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list, so items the caller adds or removes change this area's state
        /// directly.
        /// </summary>
        [XmlArray("RemovedContainerCollection"), XmlArrayItem("Removed")]
        public List<ContainerListPosition> RemovedContainer
        {
            get { return removedContainer; }
        }

        [XmlArray("AddedContainerCollection"), XmlArrayItem("Added")]
        public List<ContainerListPosition> AddedContainer
        {
            get { return addedContainer; }
        }

        /// <summary>
        /// GetContainer reads this value on each call, and no other method in this class changes
        /// it.
        /// </summary>
        public SelectionItemType Status
        {
            get { return selectionItemType; }
            set { selectionItemType = value; }
        }
        /// <summary>
        /// Indicates that there is at least one delivery to process in the selected sorting area
        /// </summary>
        public bool Ready2Process
        {
            // True when at least one deliverable is present in either group, even if it has no
            // containers.
            get { return fulls.Count + empties.Count > 0; }
        }

        public int ContainerCount
        {
            // Rebuilds the whole list on each call.
            get { return GetAllScannedContainer().Count; }
        }

        /// <summary>
        /// Duplicates are ignored; other types are ignored too.
        /// </summary>
        public void AddDeliverable(IDeliverable deliverable, SelectionItemType type)
        {
            // Enum values other than Empties and Fulls match no case, and the deliverable is
            // dropped without error.
            switch (type)
            {
                case SelectionItemType.Empties:
                    // List.Contains compares with Equals, so a deliverable already in the group is
                    // not added twice. The same deliverable can still sit in both empties and
                    // fulls.
                    if (!empties.Contains(deliverable))
                    {
                        empties.Add(deliverable);
                    }
                    break;
                case SelectionItemType.Fulls:
                    if (!fulls.Contains(deliverable))
                    {
                        fulls.Add(deliverable);
                    }
                    break;
            }
        }

        /// <summary>
        /// The parameter, not the Status property or its backing field, picks the group to remove
        /// from.
        /// </summary>
        public void RemoveDeliverable(IDeliverable deliverable, SelectionItemType selectionItemType)
        {
            List<IDeliverable> deliverables = null;
            switch (selectionItemType)
            {
                case SelectionItemType.Empties:
                    deliverables = empties;
                    break;
                case SelectionItemType.Fulls:
                    deliverables = fulls;
                    break;
            }
            // A type other than Empties or Fulls leaves deliverables null, so the call does
            // nothing.
            if (deliverables != null)
            {
                // List.Remove removes only the first equal entry, and AddDeliverable keeps entries
                // unique within a group.
                if (deliverables.Contains(deliverable))
                {
                    deliverables.Remove(deliverable);
                }
            }
        }


        /// <summary>
        /// Returns the live list, not a copy, so changes made by the caller affect this area.
        /// </summary>
        public List<IDeliverable> GetDeliverables(SelectionItemType type)
        {
            // Callers must handle null for any type other than Empties or Fulls.
            switch (type)
            {
                case SelectionItemType.Empties:
                    return empties;
                case SelectionItemType.Fulls:
                    return fulls;
                default:
                    return null;
            }
        }

        public List<IDeliverable> GetDeliverables()
        {
            // A new list with empties first and then fulls, so adding or removing entries in it
            // does not change the area.
            List<IDeliverable> list = new List<IDeliverable>();
            list.AddRange(empties);
            list.AddRange(fulls);
            return list;
        }

        public List<Delivery> GetDeliveries()
        {
            List<Delivery> list = new List<Delivery>();

            // Only Delivery instances are taken, and all other movement types are left out. A
            // Delivery held in both groups appears twice, once from empties and once from fulls.
            foreach (IDeliverable deliverable in empties)
            {
                if (deliverable is Delivery)
                {
                    list.Add(deliverable as Delivery);
                }
            }
            foreach (IDeliverable deliverable in fulls)
            {
                if (deliverable is Delivery)
                {
                    list.Add(deliverable as Delivery);
                }
            }
            return list;
        }

        /// <summary>
        /// bookingDate is passed in explicitly and is not taken from BookingDate.
        /// </summary>
        public void AddMissingMvtEntry(IContainer container, string bookingDate)
        {
            // Each record copies the company code, container id, plant, storage location and empty
            // material number from the container, and the return date comes from the parameter.
            ZMCT_MISSING_MVT mvt = new ZMCT_MISSING_MVT();
            mvt.COMPANYCODE = container.CompanyCode;
            mvt.CONTAINERID = container.ContainerId;
            mvt.WERKS = container.Plant;
            mvt.RETURNDATE = bookingDate;
            mvt.STORAGELOCATION = container.StorageLoc;
            mvt.MATNR = container.MatNrEmpty;
            // There is no duplicate check, so adding the same container twice creates two records,
            // and each RemoveMissingMvtEntry call removes only one of them.
            MissingMvt.Add(mvt);
        }
        /// <summary>
        /// Removes the MissingMvt entry for the passed container, if it exists.
        /// </summary>
        /// <param name="container">The original container, because it has the old ownership info in it.</param>
        public void RemoveMissingMvtEntry(IContainer container)
        {
            // Removes only the first matching entry; the break is needed because changing the list
            // while iterating it would make the enumerator throw.
            foreach (ZMCT_MISSING_MVT mvt in MissingMvt)
            {
                // Entries are matched by container id alone, and the other copied fields are not
                // compared.
                if (mvt.CONTAINERID.Equals(container.ContainerId))
                {
                    MissingMvt.Remove(mvt);
                    break;
                }
            }
        }
    }
}
