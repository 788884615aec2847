namespace Vallalor.Babel.BO
{
    /// <summary>
    /// The Productionorder BO
    /// </summary>
    public class ProductionOrder
    {
        private string id = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProductionOrder()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProductionOrder(string id)
        {
            // The id is fixed after construction; the parameterless constructor leaves it as an
            // empty string.
            this.id = id;
        }

        /// <summary>
        /// Production order Id
        /// </summary>
        public string Id
        {
            get { return this.id; }
        }
    }
}
