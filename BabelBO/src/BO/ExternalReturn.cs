/*
 * Wraps one external return record and exposes its fields as read-only string properties, with no
 * conversion. Only Processed derives a value: it turns the PROCESSED field into a bool.
 */
using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Config;

namespace Vallalor.Babel.BO
{
    public class ExternalReturn
    {
        private ZMCT_RETURN_EXT returnExt;
 
        public ExternalReturn(ZMCT_RETURN_EXT returnExt)
        {
            this.returnExt = returnExt;
        }

        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode
        {
            get
            {
                return returnExt.BARCODE;
            }
        }

        
        /// <summary>
        /// Delivery Number
        /// </summary>
        public string DeliveryNumber
        {
            get
            {
                return returnExt.VBELN;
            }
        }

        /// <summary>
        /// DeliveryDate
        /// </summary>
        public string DeliveryDate
        {
            get
            {
                // LFDAT is returned as the raw text of the record. No date parsing happens here.
                return returnExt.LFDAT;
            }
        }

        
        /// <summary>
        /// Customer Number
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                return returnExt.KUNNR;
            }
        }

        /// <summary>
        /// CompanyCode
        /// </summary>
        public string CompanyCode
        {
            get
            {
                return returnExt.BUKRS;
            }
        }

        
        /// <summary>
        /// Delivery Type
        /// </summary>
        public string DeliveryType
        {
            get
            {
                return returnExt.DELIVERY_TYPE;
            }
        }

        
        /// <summary>
        /// Delivered Customer Number
        /// </summary>
        public string DeliveredCustomerNumber
        {
            get
            {
                return returnExt.KUNNR_DELIVERED;
            }
        }

        /// <summary>
        /// Processed
        /// </summary>        
        public bool Processed
        {
            get
            {
                // Any non-empty PROCESSED value means processed, and only the empty string means
                // not processed. A null field makes this getter throw.
                return !returnExt.PROCESSED.Equals(string.Empty);
            }
        }
    }
}
