/*
 * Describes a stock transfer between plants, built on top of the storage-location move of the base
 * class. The constructors store the source and target plants and, optionally, a SapUpdate flag.
 * Number picks one of two movement codes from that flag. AllowsContainer accepts containers by
 * storage location alone, and PopulateNewItem fills each new item with both the plant pair and the
 * location pair.
 */
using System;

namespace Vallalor.Babel.BO
{
    public class ChangePlantMovement : ChangeStoreLocMovement
    {
        private string fromPlant;
        private string toPlant;
        /// <summary>
        /// Defaults to true, so the four-argument constructor yields the P2P movement number.
        /// </summary>
        bool SapUpdate = true; 

        public ChangePlantMovement(string fromStorageLocation, string targetStorageLocation, string fromPlant, string toPlant) : base(fromStorageLocation, targetStorageLocation)
        {
            this.fromPlant = fromPlant;
            this.toPlant = toPlant;
        }

        public ChangePlantMovement(string fromStorageLocation, string targetStorageLocation, string fromPlant, string toPlant, bool SapUpdate)
            : base(fromStorageLocation, targetStorageLocation)
        {
            this.fromPlant = fromPlant;
            this.toPlant = toPlant;
            this.SapUpdate = SapUpdate;
        }


        /// <summary>
        /// Returns P2PNoSapUpdate when SapUpdate is false and P2P otherwise. The setter discards
        /// any value, so Number cannot be overwritten.
        /// </summary>
        public override string Number { get { if (SapUpdate == false) return P2PNoSapUpdate; else return P2P; } set { } }

        public string FromPlant { get { return fromPlant; } }

        public string TargetPlant { get { return toPlant; } }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Only the storage location is compared with From; the container's plant is not
            // checked here.
            if (!From.Equals(container.StorageLoc))
                return gmAllowsError.storageLocation;
            return gmAllowsError.none;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = FromPlant;
            item.MovePlant = TargetPlant;
            item.StorageLocation = From;
            item.MoveStoreLoc = To;
            // MoveType is P2P whatever SapUpdate holds; only Number reflects that flag.
            item.MoveType = P2P;
        }
    }
}
