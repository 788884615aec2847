namespace Vallalor.Babel.BO
{
    using Vallalor.Babel.SapWas;

    /// <summary>
    /// Bo for Order reason codes
    /// </summary>
    public class OrderReason : IMultipleChoiceItem
    {
        private ZMCT_S_ORDER_REASON reason;
        /// <summary>
        /// Stays -1 until a caller assigns an Oid.
        /// </summary>
        private long oid = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reason"></param>
        public OrderReason(ZMCT_S_ORDER_REASON reason)
        {
            this.reason = reason;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderReason()
        {
            this.reason = new ZMCT_S_ORDER_REASON();
        }

        /// <summary>
        /// Oid
        /// </summary>
        public long Oid
        {
            get { return this.oid; }
            set { this.oid = value; }
        }

        /// <summary>
        /// Augru
        /// </summary>
        public string Augru
        {
            get { return this.reason.AUGRU; }
            set { this.reason.AUGRU = value; }
        }

        /// <summary>
        /// Bezei
        /// </summary>
        public string Bezei
        {
            get { return this.reason.BEZEI; }
            set { this.reason.BEZEI = value; }
        }

        /// <summary>
        /// Spras
        /// </summary>
        public string Spras
        {
            get { return this.reason.SPRAS; }
            set { this.reason.SPRAS = value; }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceText
        {
            // For example, AUGRU "001" and BEZEI "Damage" give "001 - Damage".
            get { return this.Augru + " - " + this.Bezei; }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceTextLineSeparated
        {
            get { return this.Augru + " - " + this.Bezei; }
        }

        public override string ToString()
        {
            // Only the description is returned here, not the code shown in the choice list.
            return this.Bezei;
        }
    }
}
