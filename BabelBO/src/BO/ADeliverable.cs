using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
    #region ADeliverable (Base)

    /// <summary>
    /// <see cref="IDeliverable"/>
    /// Base class for delivery objects. Currently two specific classes are inherited from this class
    /// 1. <see cref="SalesOrderDelivery"/> which corresponds to * in <see cref="Order.Deliveries"/>
    /// 2. <see cref="P2PDelivery"/> which corresponds to * in <see cref="P2PMovement.Deliveries"/>
    /// </summary>
    public abstract class ADeliverable : APersistentObject, IDeliverable
    {
        /// <summary>
        /// everything is picked, but none of the items is confirmed in SAP
        /// </summary>
        internal const string StatusPicked = "01";

        /// <summary>
        /// everything is picked and at least one item was confirmed in SAP
        /// </summary>
        internal const string StatusPicked4Shipment = "02";

        /// <summary>
        /// everything is picked and ready for loading
        /// </summary>
        internal const string StatusLoaded = "03";

        /// <summary>
        /// error occured in SAP when trying to save changes
        /// </summary>
        internal const string StatusUploadFailed = "04";

        /// <summary>
        /// the changes were successfully saved to SAP, but the shipment was not yet issued
        /// </summary>
        internal const string StatusUploaded = "05";

        /// <summary>
        /// the shipment was issued (PostGoodsIssue)
        /// </summary>
        internal const string StatusUpdated = "06";

        #region public members
        /// <summary>
        ///  <see cref="IDeliverable.IsPicked"/>
        /// </summary>
        public abstract bool IsPicked { get; set; }

        /// <summary>
        /// <see cref="IDeliverable.Number"/>
        /// </summary>
        public abstract string Number { get; set; }

        /// <summary>
        /// <see cref="IDeliverable.MaxItemNumber"/>
        /// </summary>
        public abstract string MaxItemNumber { get; }

        /// <summary>
        /// <see cref="IDeliverable.Items"/>
        /// </summary>
        public List<IItem> Items
        {
            // Returns the same live list every time, and there is no setter, so callers add and
            // remove items on it directly and it is never null.
            get
            {
                return items;
            }
        }

        /// <summary>
        /// returns false 
        /// </summary>
        public virtual bool IsLoaded
        {
            get
            {
                // Subclasses override this and IsUpdated; the base reports neither state.
                return false;
            }
        }

        /// <summary>
        /// returns false
        /// </summary>
        public virtual bool IsUpdated
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// returns object identifier - type of ADeliverable (currently SalesOrderDelivery or P2PDelivery) + the number of the delivery
        /// </summary>
        /// <returns>type of ADeliverable (currently SalesOrderDelivery or P2PDelivery) + the number of the delivery</returns>
        public override object GetIdentifier()
        {
            // Uses the runtime type's full name, so a SalesOrderDelivery and a P2PDelivery with
            // the same Number get different identifiers. A null Number leaves the identifier
            // ending in "#".
            return this.GetType().ToString() + "#" + this.Number;
        }
        #region private fields
        private List<IItem> items = new List<IItem>();
        #endregion
    }
    #endregion

}
