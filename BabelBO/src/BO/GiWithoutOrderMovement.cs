namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Doing Goods Movement for Gi without order
    /// </summary>
    public class GiWithoutOrderMovement : AGoodsMovement
    {
        private string plant;

        public GiWithoutOrderMovement(string plant)
        {
            this.plant = plant;
        }

        /// <summary>
        /// Always returns the GiWithoutOrder constant, and assigned values are ignored.
        /// </summary>
        public override string Number
        {
            get
            {
                return GiWithoutOrder;
            }
            set
            {
                //Do nothing
            }
        }

        /// <summary>
        /// Tells if the given container is allowed in this goods movement
        /// </summary>
        /// <param name="container">Container to check</param>
        /// <returns>true, if it is allowed</returns>
        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Every container is accepted for this movement.
            return gmAllowsError.none;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            // in some cases the default storloc is "0002": Babel2.5 always uses "0001" 
            item.StorageLocation = "0001";
            // Source and target storage location are both forced to "0001", whatever default the
            // item had.
            item.MoveStoreLoc = "0001";
            item.Plant = this.plant;
        }
    }
}
