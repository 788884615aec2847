/*
 * Exposes the fields of a ZMCT_S_CSERVICE_ITEM_CONTAINER record as read-only properties; each
 * getter reads straight from the record passed to the constructor, and no value is stored, checked
 * or converted separately.
 */
using System.Xml.Serialization;
using System;

using Vallalor.Babel.Common;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// This class maps a CServiceItemContainer.
    /// </summary>
    public class CServiceItemContainer
    {
        private ZMCT_S_CSERVICE_ITEM_CONTAINER cServiceItemContainer;

        // Disable default constructor
        private CServiceItemContainer()
        {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cServiceItemContainer"></param>
        public CServiceItemContainer(ZMCT_S_CSERVICE_ITEM_CONTAINER cServiceItemContainer)
        {
            this.cServiceItemContainer = cServiceItemContainer;
        }

        /// <summary>
        /// Getters return the record's values unchanged, with no trimming or defaults for missing
        /// values.
        /// </summary>
        public String ContMatnr
        {
            get
            {
                return cServiceItemContainer.CONT_MATNR;
            }
        }

        public String ServiceMatnr
        {
            get
            {
                return cServiceItemContainer.SERVICE_MATNR;
            }
        }

        public String ContainerId
        {
            get
            {
                return cServiceItemContainer.CONTAINERID;
            }
        }

        public String Barcode
        {
            get
            {
                return cServiceItemContainer.BARCODE;
            }
        }

        public String CylNum
        {
            get
            {
                return cServiceItemContainer.CYLNUM;
            }
        }

        /// <summary>
        /// Gives callers the stored record itself when they need fields the named getters do not
        /// cover.
        /// </summary>
        public ZMCT_S_CSERVICE_ITEM_CONTAINER CServiceItemContainerData
        {
            get { return cServiceItemContainer;}
        }
    }
}
