namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Plant to plant movement (301) from the session plant into a storage location of the
    /// production plant.
    /// </summary>
    public class ProdPlantStorLocMovement : AGoodsMovement
    {
        private string productionPlant;
        private string storageLocation;

        public ProdPlantStorLocMovement(string productionPlant, string storageLocation)
        {
            this.productionPlant = productionPlant;
            this.storageLocation = storageLocation;
        }

        /// <summary>
        /// Always returns the P2P constant, and assigned values are ignored.
        /// </summary>
        public override string Number
        {
            get
            {
                return P2P;
            }
            set
            {
                //Do nothing
            }
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            return gmAllowsError.none;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.MovePlant = productionPlant;
            item.MoveStoreLoc = storageLocation;
            item.MoveType = Number;
        }
    }
}
