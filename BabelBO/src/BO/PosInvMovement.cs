namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Goods movement that posts an inventory difference in the session plant; Number is the move
    /// type of every item it creates.
    /// </summary>
    public class PosInvMovement : AGoodsMovement
    {
        private string number;

        public PosInvMovement(string number)
        {
            this.number = number;
        }

        public override string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            return gmAllowsError.none;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.MoveType = Number;
        }
    }
}
