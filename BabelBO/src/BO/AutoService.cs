using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Business object for representing an autoservice, which is downloaded from sap
    /// and is used to determinate which autoservice should be added.
    /// </summary>
    public class AutoService
    {
        private ZMCT_AUTOSERVICE autoService;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="autoService">The structure given by sap</param>
        public AutoService(ZMCT_AUTOSERVICE autoService)
        {
            this.autoService = autoService;
        }
        /// <summary>
        /// The company code
        /// </summary>
        public string CompanyCode
        {
            get
            {
                return autoService.COMPANYCODE;
            }
        }
        /// <summary>
        /// Indicates if the autoservice shold be set if the object is present
        /// </summary>
        public string PresentFlag
        {
            get
            {
                return autoService.PRESENT_FLAG;
            }
        }
        /// <summary>
        /// Indicates if the autoservice shold be set if the item is present
        /// </summary>
        public string ItemFlag
        {
            get
            {
                return autoService.ITEM_FLAG;
            }
        }
        /// <summary>
        /// Indicates if the autoservice should be set in online or offline mode
        /// </summary>
        public string OfflineFlag
        {
            get
            {
                return autoService.OFFLINE_FLAG;
            }
        }
        /// <summary>
        /// Indicates for which delivery type the autoservice should be set.
        /// </summary>
        public string DeliveryType
        {
            get
            {
                return autoService.DELIVERY_TYPE;
            }
        }
        /// <summary>
        /// The priority
        /// </summary>
        public string Priority
        {
            get
            {
                return autoService.PRIORITY;
            }
        }
        /// <summary>
        /// The unit of the autoservice quantity
        /// </summary>
        public string Unit
        {
            get
            {
                return autoService.UNIT;
            }
        }
        /// <summary>
        /// Indicates if the quantity should be added or overwritten
        /// </summary>
        public string AddFlag
        {
            get
            {
                return autoService.ADD_FLAG;
            }
        }
        /// <summary>
        /// Indicates if the quantity is hardcoded in the sap element description,
        /// otherwise it will be taken from the delivered lot size
        /// </summary>
        public string ItemQtyFlag
        {
            get
            {
                return autoService.ITEM_QTY_FLAG;
            }
        }
        /// <summary>
        /// The actual service material number
        /// </summary>
        public string ServiceMaterial
        {
            get
            {
                return autoService.MATNR_SERVICE;
            }
        }
        /// <summary>
        /// The move type that should be set in sap
        /// </summary>
        public string MoveTypeAction
        {
            get
            {
                return autoService.MOVETYPE_ACTION;
            }
        }
        /// <summary>
        /// The containertype for which the action should be set.
        /// </summary>
        public string ContainerType
        {
            get
            {
                return autoService.CONTAINERTYPE;
            }
        }
        /// <summary>
        /// The container status for which the autoservice should be set.
        /// </summary>
        public string ContainerStatus
        {
            get
            {
                return autoService.CONTAINERSTATUS;
            }
        }
        /// <summary>
        /// The control material number which contains material extensions for the product
        /// and roles for the actual customer
        /// </summary>
        public string ControlMaterial
        {
            get
            {
                return autoService.MATNR_CONTROL;
            }
        }
        /// <summary>
        /// The move type for the autoservice control material in sap.
        /// </summary>
        public string MoveTypeControl
        {
            get
            {
                return autoService.MOVETYPE_CONTROL;
            }
        }
        /// <summary>
        /// True if the autoservice is related to presence, false if not
        /// </summary>
        public bool IsPresent
        {
            get
            {
                // Any non-empty flag value counts as set, and empty counts as not set. A null flag
                // would throw on Equals.
                return !autoService.PRESENT_FLAG.Equals(String.Empty);
            }
        }
        /// <summary>
        /// True if it should be set if the items from the delivery note were scanned, false if not
        /// </summary>
        public bool ItemPresent
        {
            get
            {
                // Same rule as IsPresent: any non-empty ITEM_FLAG means the service applies when
                // the delivery note items were scanned.
                return !autoService.ITEM_FLAG.Equals(String.Empty);
            }
        }
        /// <summary>
        /// The quantity of the service material
        /// </summary>
        public decimal Quantity
        {
            get
            {
                return autoService.QUANTITY;
            }
        }
        /// <summary>
        /// True if the quantity should be added with an autoservice which is already
        /// existing, false if the quantity should be overwritten
        /// </summary>
        public bool IsAdded
        {
            get
            {
                // A non-empty ADD_FLAG means the quantity is added to an existing autoservice;
                // empty means it overwrites it.
                return !autoService.ADD_FLAG.Equals(String.Empty);
            }
        }
        /// <summary>
        /// True if the quantity is hard coded into the sap control record,
        /// false if the item lotsize should be taken
        /// </summary>
        public bool IsItemSpecificQuantity
        {
            get
            {
                // A non-empty ITEM_QTY_FLAG means Quantity from the control record is used; empty
                // means the item lot size is used.
                return !autoService.ITEM_QTY_FLAG.Equals(String.Empty);
            }
        }
        /// <summary>
        /// Determinates if the autoservice should be set for the given line mode.
        /// </summary>
        /// <param name="online">True if it is in online mode, false for offline mode</param>
        /// <returns>True if the autoservice should be added for the given line mode</returns>
        public bool IsCorrectLineMode(bool online)
        {
            // OFFLINE_FLAG "0" applies in both modes, "1" only online and "2" only offline. Any
            // other value never matches, so the service is then never added.
            return autoService.OFFLINE_FLAG.Equals(ABabelObjectConst.OnlineOffline) ||
                (online ? autoService.OFFLINE_FLAG.Equals(ABabelObjectConst.Online) : autoService.OFFLINE_FLAG.Equals(ABabelObjectConst.Offline));
        }
        /// <summary>
        /// Determines if the autoservice should be set for the given delivery type
        /// </summary>
        /// <param name="deliveryType">The sap delivery type</param>
        /// <returns>True if the service should be set for the passed delivery type, false if not</returns>
        public bool IsCorrectDeliveryType(string deliveryType)
        {
            // An empty delivery type on the record acts as a wildcard that matches every delivery
            // type.
            return autoService.DELIVERY_TYPE.Equals(String.Empty) || autoService.DELIVERY_TYPE.Equals(deliveryType);
        }
    }
}
