using System;

using Vallalor.Babel.SapWas;


namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Wraps one ZMCT_S_CHECKRESULT row and exposes its fields under readable names; every property
    /// reads or writes the wrapped struct directly.
    /// </summary>
    public class CheckResult
    {



        public const string CheckResultTempContainerInMaintenance = "M";

        private ZMCT_S_CHECKRESULT result;


        /// <summary>
        /// Initializes a new instance of the <see cref="CheckResult"/> class with <see cref="result"/> 
        /// data (GetContainerResultItem from resultlist for filling operation).
        /// </summary>
        /// <param name="result">The result param.</param>
        public CheckResult(ZMCT_S_CHECKRESULT result)
        {
            // The row is kept as given, so later setter calls change this wrapper's copy and no
            // other.
            this.result = result;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CheckResult"/> class.
        /// </summary>
        public CheckResult()
        {
            // Builds an empty result so that no string property returns null and no retest check
            // is pending.
            result = new ZMCT_S_CHECKRESULT();

            result.AGGREGATION = string.Empty;
            result.BESTBEFORE_EXPIRED_FLAG = string.Empty;
            result.CONTAINERID = string.Empty;
            result.INCOMPLETE_FLAG = string.Empty;
            result.INVENTORYMISSED_FLAG = string.Empty;
            result.OFFLINE_FLAG = string.Empty;
            result.PICKINGNUMBER = string.Empty;
            result.PICKINGTYPE = string.Empty;

            // All four retest values start at 1; a result built this way looks like one whose
            // retests have already come back positive.
            result.RETEST = 1;
            result.RETEST_FILLING = 1;
            result.RETEST_MDM = 1;
            result.RETEST_STO = 1;

            result.OFFLINE_FLAG = string.Empty;
            result.TEMPBC_FLAG = string.Empty;
            result.INVALID_CUSTOMER_FLAG = string.Empty;
            result.TEMPCONT_FLAG = string.Empty;

        }


        public String AggregationType
        {

            get{ return result.AGGREGATION;}

        }


        public String BestBeforeExpiredFlag
        { 

            get{ return result.BESTBEFORE_EXPIRED_FLAG;}

        }


        /// <summary>
        /// Gets or sets the incomplete flag.
        /// </summary>
        public String IncompleteFlag
        {
             get { return result.INCOMPLETE_FLAG; }
             set { result.INCOMPLETE_FLAG = value; }
        }


        /// <summary>
        /// Keine Inventur in letztem Geschäftsjahr
        /// </summary>
        public String InventoryMissedFlag
        {

            get { return result.INVENTORYMISSED_FLAG; }

        }


        public String OfflineFlag
        {

            get{ return result.OFFLINE_FLAG;  }
            set{ result.OFFLINE_FLAG = value; }
        }


        /// <summary>
        /// Documentnumber (<see cref="DeliveryNumber"/> and ItemNumber (<see cref="ItemNumber"/>) in the 
        /// sap format.
        /// </summary>
        public String PickingNumber
        {

            get { return result.PICKINGNUMBER; }
            
        }

        public String DeliveryNumber
        {
            get 
            { 
                // Expects PICKINGNUMBER as "delivery:item", for example "80001234:10" gives
                // "80001234". With no ':' IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                return result.PICKINGNUMBER.Substring(0,result.PICKINGNUMBER.IndexOf(':')); 
            }
        }

        public String ItemNumber
        {
            get
            {
                // Returns the text after the first ':', so "80001234:10" gives "10". With no ':'
                // the whole value comes back, because the start index becomes 0.
                return result.PICKINGNUMBER.Substring(result.PICKINGNUMBER.IndexOf(':') + 1, result.PICKINGNUMBER.Length - result.PICKINGNUMBER.IndexOf(':') - 1);
            }
        }


        public String PickingType
        {

            get { return result.PICKINGTYPE; }

        }


        /// <summary>
        /// Gets or sets the retest value.
        /// </summary>
        public int Retest
        {
            get { return result.RETEST; }
            set { result.RETEST = value; }
        }


        /// <summary>
        /// Gets or sets the retest value for filling.
        /// </summary>
        public int RetestFilling
        {
            get { return result.RETEST_FILLING; }
            set { result.RETEST_FILLING = value; }
        }


        /// <summary>
        /// Gets or sets the retest value for MDM.
        /// </summary>
        public int RetestMdm
        {
            get { return result.RETEST_MDM; }
            set { result.RETEST_MDM = value; }
        }

        /// <summary>
        /// Gets or sets the retest value for sto.
        /// </summary>
        public int RetestSto
        {
            get { return result.RETEST_STO; }
            set { result.RETEST_STO = value; }
        }

        /// <summary>
        /// Gets or sets the temporary barcode flag.
        /// </summary>
        public string TempBarcodeFlag
        {
 
            get { return result.TEMPBC_FLAG; }
            set { result.TEMPBC_FLAG = value; }
        }

        public string TempContFlag
        {

            get { return result.TEMPCONT_FLAG; }
            set { result.TEMPCONT_FLAG = value; }
        }

        public string InvalidCustomerFlag
        {

            get { return result.INVALID_CUSTOMER_FLAG; }
            set { result.INVALID_CUSTOMER_FLAG = value; }
        }

    }
}
