using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// A tour: several deliveries loaded on one vehicle. Containers and untracked products can be
    /// picked for the tour as a whole; they carry the shipment number as picking number.
    /// </summary>
    public class Shipment : ADeliverable
    {
        private ZMCT_S_SHIPMENT shipmentData;
        private List<Delivery> deliveries = new List<Delivery>();
        private List<Delivery> processedDeliveries = new List<Delivery>();
        private List<IContainer> pickedContainer = new List<IContainer>();
        private List<IUntracked> pickedUntracked = new List<IUntracked>();
        private ItemCollection itemCollection = new ItemCollection();
        private bool pickingProcess;

        #region Constructors

        public Shipment(ZMCT_S_SHIPMENT shipmentData)
        {
            this.shipmentData = shipmentData;
        }

        /// <summary>
        /// Empty shipment, filled property by property (offline database).
        /// </summary>
        public Shipment()
        {
            this.shipmentData = new ZMCT_S_SHIPMENT();
            this.shipmentData.SHIPMENT_NUMBER = string.Empty;
            this.shipmentData.COMPANYCODE = string.Empty;
            this.shipmentData.DISTANCE_UNIT = string.Empty;
            this.shipmentData.END_DATE = string.Empty;
            this.shipmentData.END_PLANT = string.Empty;
            this.shipmentData.END_TIME = string.Empty;
            this.shipmentData.PLANNING_POINT = string.Empty;
            this.shipmentData.START_DATE = string.Empty;
            this.shipmentData.START_TIME = string.Empty;
            this.shipmentData.STATUS = string.Empty;
            this.shipmentData.UPDATEFLAG = string.Empty;
            this.shipmentData.VEHICLE = string.Empty;
        }

        #endregion

        #region Header data

        /// <summary>
        /// the corresponding SAP structure
        /// </summary>
        public ZMCT_S_SHIPMENT ShipmentData
        {
            get { return this.shipmentData; }
        }

        public override string Number
        {
            get { return this.shipmentData.SHIPMENT_NUMBER; }
            set { this.shipmentData.SHIPMENT_NUMBER = value; }
        }

        public string CompanyCode
        {
            get { return this.shipmentData.COMPANYCODE; }
            set { this.shipmentData.COMPANYCODE = value; }
        }

        public string Status
        {
            get { return this.shipmentData.STATUS; }
            set { this.shipmentData.STATUS = value; }
        }

        public string UpdateFlag
        {
            get { return this.shipmentData.UPDATEFLAG; }
            set { this.shipmentData.UPDATEFLAG = value; }
        }

        public string Vehicle
        {
            get { return this.shipmentData.VEHICLE; }
            set { this.shipmentData.VEHICLE = value; }
        }

        /// <summary>
        /// Plant where the tour is planned.
        /// </summary>
        public string PlanningPoint
        {
            get { return this.shipmentData.PLANNING_POINT; }
            set { this.shipmentData.PLANNING_POINT = value; }
        }

        /// <summary>
        /// Plant where the tour ends; empty when it ends at the planning point.
        /// </summary>
        public string EndPlant
        {
            get { return this.shipmentData.END_PLANT; }
            set { this.shipmentData.END_PLANT = value; }
        }

        public string StartDate
        {
            get { return this.shipmentData.START_DATE; }
            set { this.shipmentData.START_DATE = value; }
        }

        public string StartTime
        {
            get { return this.shipmentData.START_TIME; }
            set { this.shipmentData.START_TIME = value; }
        }

        public decimal StartMileage
        {
            get { return this.shipmentData.START_MILEAGE; }
            set { this.shipmentData.START_MILEAGE = value; }
        }

        public string EndDate
        {
            get { return this.shipmentData.END_DATE; }
            set { this.shipmentData.END_DATE = value; }
        }

        public string EndTime
        {
            get { return this.shipmentData.END_TIME; }
            set { this.shipmentData.END_TIME = value; }
        }

        /// <summary>
        /// Driven distance: end mileage minus StartMileage.
        /// </summary>
        public decimal Distance
        {
            get { return this.shipmentData.DISTANCE; }
            set { this.shipmentData.DISTANCE = value; }
        }

        public string DistanceUnit
        {
            get { return this.shipmentData.DISTANCE_UNIT; }
            set { this.shipmentData.DISTANCE_UNIT = value; }
        }

        public decimal Duration
        {
            get { return this.shipmentData.DURATION; }
            set { this.shipmentData.DURATION = value; }
        }

        public decimal RestPeriod
        {
            get { return this.shipmentData.REST_PERIOD; }
            set { this.shipmentData.REST_PERIOD = value; }
        }

        /// <summary>
        /// Same status codes as a delivery: "01" picked, "03" loaded, "06" updated. Setting false
        /// clears the status.
        /// </summary>
        public override bool IsPicked
        {
            get { return this.Status.Equals(StatusPicked); }
            set { this.Status = value ? StatusPicked : string.Empty; }
        }

        public override bool IsLoaded
        {
            get { return this.Status.Equals(StatusLoaded); }
        }

        public override bool IsUpdated
        {
            get { return this.Status.Equals(StatusUpdated); }
        }

        /// <summary>
        /// Highest item number of all deliveries of the tour.
        /// </summary>
        public override string MaxItemNumber
        {
            get
            {
                string maxItemNumber = string.Empty;
                int max = -1;
                foreach (Delivery delivery in deliveries)
                {
                    int number;
                    if (int.TryParse(delivery.MaxItemNumber, out number) && number > max)
                    {
                        max = number;
                        maxItemNumber = delivery.MaxItemNumber;
                    }
                }
                return maxItemNumber;
            }
        }

        #endregion

        #region Deliveries

        public List<Delivery> Deliveries
        {
            get { return this.deliveries; }
        }

        /// <summary>
        /// Deliveries already picked one by one during the current picking.
        /// </summary>
        public List<Delivery> ProcessedDeliveries
        {
            get { return this.processedDeliveries; }
        }

        /// <summary>
        /// Set once the user was told that the tour is already picked.
        /// </summary>
        public bool PickingProcess
        {
            get { return this.pickingProcess; }
            set { this.pickingProcess = value; }
        }

        /// <summary>
        /// The next delivery that has to be picked on its own (the others are picked together
        /// through ItemCollection); null when all of them are processed.
        /// </summary>
        public Delivery GetNextDelivery2Process()
        {
            foreach (Delivery delivery in deliveries)
            {
                if (delivery.RequiresPickingOnDeliveryLevel && !processedDeliveries.Contains(delivery))
                {
                    return delivery;
                }
            }
            return null;
        }

        /// <summary>
        /// A storage location is allowed when one of the deliveries allows it.
        /// </summary>
        public bool AllowsStorageLocation(string storageLocation)
        {
            foreach (Delivery delivery in deliveries)
            {
                if (delivery.AllowsStorageLocation(storageLocation))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Picking

        /// <summary>
        /// Ordered and picked quantities of the deliveries that are picked together, per material.
        /// </summary>
        public ItemCollection ItemCollection
        {
            get { return this.itemCollection; }
        }

        public List<IContainer> PickedContainer
        {
            get { return this.pickedContainer; }
        }

        public int PickedContainerCount
        {
            get { return this.pickedContainer.Count; }
        }

        public IContainer GetPickedContainer(int index)
        {
            return this.pickedContainer[index];
        }

        public bool ContainerIsAlreadyPicked(IContainer container)
        {
            return this.pickedContainer.Contains(container);
        }

        public void AddPickedContainer(IContainer container)
        {
            this.pickedContainer.Add(container);
            container.PickingNumber = this.Number;
        }

        /// <summary>
        /// Takes the container off the tour and out of the picked quantity of its material.
        /// </summary>
        public void RemovePickedContainer(IContainer container)
        {
            if (this.pickedContainer.Remove(container))
            {
                container.PickingNumber = string.Empty;
                this.itemCollection.Remove(container);
            }
        }

        public List<IUntracked> PickedUntracked
        {
            get { return this.pickedUntracked; }
        }

        public int PickedUntrackedCount
        {
            get { return this.pickedUntracked.Count; }
        }

        public IUntracked GetPickedUntracked(int index)
        {
            return this.pickedUntracked[index];
        }

        /// <summary>
        /// The quantity is added to the entry of the same product and batch; a negative quantity
        /// takes back. A new product or batch is added as its own entry.
        /// </summary>
        public void AddPickedUntracked(IUntracked untracked)
        {
            foreach (IUntracked picked in this.pickedUntracked)
            {
                if (picked.ProductNumber.Equals(untracked.ProductNumber) && picked.BatchNumber.Equals(untracked.BatchNumber))
                {
                    picked.Add2UndoTransaction();
                    picked.Quantity += untracked.Quantity;
                    return;
                }
            }
            untracked.PickingNumber = this.Number;
            this.pickedUntracked.Add(untracked);
        }

        /// <summary>
        /// Picked quantity of the product and batch of the given untracked product.
        /// </summary>
        public decimal PickedUntrackedQty(IUntracked untracked)
        {
            decimal quantity = 0;
            foreach (IUntracked picked in this.pickedUntracked)
            {
                if (picked.ProductNumber.Equals(untracked.ProductNumber) && picked.BatchNumber.Equals(untracked.BatchNumber))
                {
                    quantity += picked.Quantity;
                }
            }
            return quantity;
        }

        /// <summary>
        /// Picked quantity of the product and batch that the deliveries of the tour have not
        /// delivered yet; never below zero.
        /// </summary>
        public decimal UndeliveredPickedUntrackedQty(IUntracked untracked)
        {
            decimal delivered = 0;
            foreach (Delivery delivery in deliveries)
            {
                delivered += delivery.DeliveredUntrackedQty(untracked);
            }
            decimal undelivered = PickedUntrackedQty(untracked) - delivered;
            return undelivered > 0 ? undelivered : 0;
        }

        /// <summary>
        /// Drops everything picked for the tour as a whole.
        /// </summary>
        public void ClearPickedItems()
        {
            foreach (IContainer container in this.pickedContainer)
            {
                container.PickingNumber = string.Empty;
            }
            this.pickedContainer.Clear();
            this.pickedUntracked.Clear();
            this.itemCollection.ResetCollection();
        }

        /// <summary>
        /// Sets the whole tour back to nothing picked: the tour's own picks and those of every
        /// delivery.
        /// </summary>
        public void ClearPicking()
        {
            ClearPickedItems();
            foreach (Delivery delivery in deliveries)
            {
                delivery.ClearPicking();
            }
            this.processedDeliveries.Clear();
        }

        #endregion
    }
}
