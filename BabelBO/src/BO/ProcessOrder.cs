namespace Vallalor.Babel.BO
{
    using Vallalor.Babel.SapWas;

    /// <summary>
    /// The process order BO
    /// </summary> 
    public class ProcessOrder : IMultipleChoiceItem
    {
        private ZMCT_S_PROCESS_ORDER po;

        public ProcessOrder(ZMCT_S_PROCESS_ORDER po)
        {
            this.po = po;
        }

        /// <summary>
        /// Retruns the fill station
        /// </summary>
        public string FillStation
        {
            get { return this.po.FILLSTATION; }
        }

        /// <summary>
        /// Returns the storage location
        /// </summary>
        public string StorageLocation
        {
            get { return this.po.LGORT; }
        }

        /// <summary>
        /// Returns the order number
        /// </summary>
        public string OrderNumber
        {
            get { return this.po.ORDER_NUMBER; }
        }

        /// <summary>
        /// Returns the order position
        /// </summary>
        public string OrderPosition
        {
            get { return this.po.ORDER_POSITION; }
        }

        /// <summary>
        /// Returns the process order number
        /// </summary>
        public string ProcessOrderNumber
        {
            get { return this.po.PROCESS_ORDER; }
        }

        /// <summary>
        /// Returns the stock type
        /// </summary>
        public string StockType
        {
            get { return this.po.STOCKTYPE; }
        }

        /// <summary>
        /// Returns the order type"ZFS1", "ZFS2" or "ZFE3"
        /// </summary>
        public string Auart
        {
            get
            {
                return this.po.AUART;
            }
        }

        /// <summary>
        /// Returns the werks
        /// </summary>
        public string Werks
        {
            get
            {
                return this.po.WERKS;
            }
        }

        /// <summary>
        /// Return the material number
        /// </summary>
        public string MaterialNumber
        {
            get { return this.po.MATNR; }
        }

        /// <summary>
        /// Return the Empty-Material 
        /// </summary>
        public string EmptyMaterial
        {
            get 
            { 
                return this.po.MATNR_EMPTY;
           }
        }

        /// <summary>
        /// Return the Empty-Material 
        /// </summary>
        public string EmptyStorageLocation
        {
            get
            {
                return this.po.LGORT_EMPTY;
            }
        }

        /// <summary>
        /// Return the Empty-Material-Werk
        /// </summary>
        public string EmptyMaterialWerks
        {
            get { return this.po.WERKS_EMPTY; }
        }

        public string Liquid2Gas
        {
            get { return this.po.LIQUID2GAS; }
        }

        public string Meins
        {
            get { return this.po.MEINS; }
        }

        public string Amein
        {
            get { return this.po.AMEIN; }
        }

        public string MatnrConsumed
        {
            get { return this.po.MATNR_CONSUMED; }
        }

        public decimal QuantConsumedBme
        {
            get { return this.po.QUANT_CONSUMED_BME; }
        }

        public decimal QuantConsumedEme
        {
            get { return this.po.QUANT_CONSUMED_EME; }
        }

        public string StorageLocationConsumed
        {
            get { return this.po.LGORT_CONSUMED; }
        }

        public string InspectionPlan
        {
            // Joins two plan fields with '#', for example "50001234" and "01" give "50001234#01".
            get { return this.po.PLNNR + "#" + this.po.PLNAL; }
        }

        /// <summary>
        /// Return the Quantity-Multi-Order
        /// </summary>
        public decimal OrderQuantity
        {
            get { return this.po.PSMNG; }
        }

        public decimal AllowedBookingQuantity
        {
            // Remaining quantity that may still be booked. For example, 100 planned with 60
            // already booked leaves 40.
            get { return this.po.GAMNG - this.po.IGMNG; }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceText
        {
            get { return this.ProcessOrderNumber; }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceTextLineSeparated
        {
            get { return this.ProcessOrderNumber; }
        }

        /// <summary>
        /// Checks the overdelieverytolerance on the processorder.
        /// </summary>
        /// <param name="quantity"> quantity </param>
        /// <returns> returns true, if the quantity is ok. return false if the OverDeliveryTolerance is not OK </returns>
        public bool CheckOverDelivery(decimal quantity)
        {
            // special process order, no check for overdelivery tolerance
            if (!po.UEBTK.Equals(string.Empty))
            {
                // Any non-empty UEBTK value skips the check entirely, so any quantity is accepted.
                return true;
            }
            else
            {
                // Exactly the remaining quantity is still allowed; a quantity of zero always
                // passes when the remainder is not negative.
                return quantity <= AllowedBookingQuantity;
            }
        }
    }
}
