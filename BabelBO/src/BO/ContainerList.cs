using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// A plain list of containers without a SAP document behind it (e.g. the unchanged containers
    /// of a sorting area); its containers sit in ContainerListItems.
    /// </summary>
    public class ContainerList : ADeliverable
    {
        private bool picked;
        private string number = string.Empty;

        public override bool IsPicked
        {
            get { return this.picked; }
            set { this.picked = value; }
        }

        /// <summary>
        /// Empty until one is assigned: the list has no document number of its own.
        /// </summary>
        public override string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        /// <summary>
        /// The largest numeric item number of the list ("0" without numeric items).
        /// </summary>
        public override string MaxItemNumber
        {
            get
            {
                int maxItemNumber = 0;
                foreach (IItem item in this.Items)
                {
                    int itemNumber;
                    if (int.TryParse(item.ItemNumber, out itemNumber) && itemNumber > maxItemNumber)
                    {
                        maxItemNumber = itemNumber;
                    }
                }
                return maxItemNumber.ToString();
            }
        }
    }
}
