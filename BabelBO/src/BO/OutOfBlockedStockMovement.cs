/*
 * Goods movement that takes containers out of one stock type within a single plant and storage
 * location, and records the container status and stock type on each item. Number picks the
 * movement type from the stock type. PopulateNewItem fills new items from the session plant and
 * the constructor values. AllowsContainer rejects containers that don't match those values.
 */
using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO
{
    class OutOfBlockedStockMovement : AGoodsMovement
    {
        #region private fields

        private string storageLocation;
        private string containerStatus;
        private string stockType;

        #endregion

        #region constructor

        public OutOfBlockedStockMovement(string storageLocation, string containerStatus, string stockType)
        {
            this.containerStatus = containerStatus;
            this.storageLocation = storageLocation;
            this.stockType = stockType;
        }

        #endregion

        #region public properties
        public string StockType
        {
            get { return this.stockType; }
        }

        public string StorageLocation
        {
            get { return this.storageLocation; }
        }

        public string Status
        {
            get { return this.containerStatus; }
        }

        protected override void PopulateNewItem(GMItem item)
        {
            // Source and target plant, and source and target storage location, are set to the same
            // values, so the item changes only stock type and status.
            item.Plant = session.Plant.Werks;
            item.MovePlant = session.Plant.Werks;
            item.StorageLocation = this.storageLocation;
            item.MoveStoreLoc = this.storageLocation;
            item.MoveType = this.Number;
            item.ContainerStatus = containerStatus;
            item.StockType = stockType;

            // Items with a sales order are flagged as special stock "E"; items without one are
            // left as they are.
            if (false == item.SalesOrder.Equals(string.Empty))
            {
                item.SpecStock = "E";
            }
        }

        public override string Number
        {
            get
            {
                // Stock type "3" selects FromBlocked; any other value, including empty, gives
                // FromClaimed.
                if (stockType.Equals("3"))
                {
                    return FromBlocked;
                }

                return FromClaimed;
            }
            set
            {

            }
        }

        /// <summary>
        /// Checks run in order and the first failure is returned, so a container in another storage
        /// location that also has the wrong stock type reports storageLocation. The status check
        /// applies only to containers that aren't full, when this movement's status is "02" and the
        /// full product is batch or split valuated.
        /// </summary>
        public override gmAllowsError AllowsContainer(IContainer container)
        {
            if ((!container.IsFull) && "02".Equals(this.containerStatus) && container.FullProduct.IsBatchOrSplitValuation)
            {
                return gmAllowsError.status;
            }
            if (!this.storageLocation.Equals(container.StorageLoc))
            {
                return gmAllowsError.storageLocation;
            }
            if (!container.StockType.Equals(this.stockType))
            {
                return gmAllowsError.stocktype;
            }
            return gmAllowsError.none;
        }
        #endregion
    }
}
