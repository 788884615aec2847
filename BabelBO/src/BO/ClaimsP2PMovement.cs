/*
 * Builds goods-movement items that move claimed stock from a given source plant to the session's
 * plant, and screens each container before it may join the movement. The source plant is fixed at
 * construction, and every check and new item uses it.
 */
using System;

namespace Vallalor.Babel.BO
{
    class ClaimsP2PMovement:AGoodsMovement
    {
        #region constructor
        public ClaimsP2PMovement(string plantFrom)
        {
            this.plantFrom = plantFrom;
        }
        #endregion

        #region private fields
        string plantFrom;
        #endregion

        #region public fields
        public string Plant
        {
            get { return plantFrom; }
        }
        #endregion

        /// <summary>
        /// Each new item leaves plantFrom for the session plant's Werks, at storage location "0001"
        /// (the value of StorageLocationWarehouse) on both sides, and is marked invalid with
        /// claimed stock type.
        /// </summary>
        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = plantFrom;
            item.MovePlant = session.Plant.Werks;
            item.StorageLocation = "0001";
            item.MoveStoreLoc = "0001";
            item.MoveType = P2PClaim;
            item.ContainerStatus = ABabelObjectConst.MovementStatusInvalid;
            item.StockType = ABabelObjectConst.StockTypeClaimed;
        }
        /// <summary>
        /// Reads always return P2P; assignments are ignored.
        /// </summary>
        public override string Number
        {
            get { return P2P; }
            set {}
        }
        #region public methods
        /// <summary>
        /// Checks run in order and the first failure wins: full, then plantFrom, warehouse
        /// location, claimed stock. For example, an empty container from another plant yields
        /// status, not plant.
        /// </summary>
        public override gmAllowsError AllowsContainer(IContainer container)
        {
            if (!container.IsFull)
                return gmAllowsError.status;
            if (!plantFrom.Equals(container.Plant))
                return gmAllowsError.plant;
            if (!ABabelObjectConst.StorageLocationWarehouse.Equals(container.StorageLoc))
                return gmAllowsError.storageLocation;
            if (!ABabelObjectConst.StockTypeClaimed.Equals(container.StockType))
                return gmAllowsError.stocktype;
            return gmAllowsError.none;
        }
        #endregion

    }
}
