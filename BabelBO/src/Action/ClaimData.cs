namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Holds the data scanned for a claimed container
    /// </summary>
    internal class ClaimData
    {
        /// <summary>
        /// the scanned barcode
        /// </summary>
        private string barcode;

        /// <summary>
        /// the scanned claim label
        /// </summary>
        private string claimNumber;

        /// <summary>
        /// Gets or sets the scanned barcode
        /// </summary>
        public string Barcode
        {
            // The barcode is set from the container scan in barcode mode.
            get { return barcode; }
            set { barcode = value; }
        }

        /// <summary>
        /// Gets or sets the scanned claim label
        /// </summary>
        public string ClaimLabel
        {
            // The label is set from the label scan and then copied to a batchable container.
            get { return claimNumber; }
            set { claimNumber = value; }
        }
    }
}
