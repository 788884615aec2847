namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Goods movement that books a goods receipt (101) into the released stock of the session
    /// plant.
    /// </summary>
    public class GoodsReceiptMovement : AGoodsMovement
    {
        /// <summary>
        /// Always returns the GoodsReceipt constant, and assigned values are ignored.
        /// </summary>
        public override string Number
        {
            get
            {
                return GoodsReceipt;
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
            item.StockType = "1";                                   //Release
            item.StorageLocation = "0001";
            item.MoveType = Number;
        }
    }
}
