/*
 * Wraps one storage-location determination record of a delivery and derives two "#"-joined keys
 * from it. Oid starts with the delivery number and plant, followed by the six attribute fields.
 * InternalKey holds only those six fields, so records from different deliveries or plants with the
 * same attributes share it. For example, delivery "D1", plant "P1" and attributes a to f give Oid
 * "D1#P1#a#b#c#d#e#f" and InternalKey "a#b#c#d#e#f".
 */
using System.Text;

namespace Vallalor.Babel.BO
{
    public class DeliveryStorageLocationDeterminatorItem
    {
        private string oid;
        private string internalKey;
        private string deliveryNumber;
        private SapWas.ZMCT_S_STLOC_DATA stLocData;

        public DeliveryStorageLocationDeterminatorItem(string deliveryNumber, SapWas.ZMCT_S_STLOC_DATA stLocData)
        {
            this.deliveryNumber = deliveryNumber;
            this.stLocData = stLocData;
            // Both keys are built once in the constructor. Later changes to the record's fields do
            // not update them, while the properties below read the fields directly.
            oid = new StringBuilder(deliveryNumber)
                .Append("#").Append(stLocData.ZZ_WERKS)
                .Append("#").Append(stLocData.ZZ_MTART)
                .Append("#").Append(stLocData.ZZ_MATNR)
                .Append("#").Append(stLocData.ZZ_PSTYV)
                .Append("#").Append(stLocData.ZZ_SPART)
                .Append("#").Append(stLocData.ZZ_KUNNR)
                .Append("#").Append(stLocData.ZZ_CUSTOMER_CYL)
                .ToString();
            // Unlike Oid, this key leaves out delivery number and plant.
            internalKey = new StringBuilder()
                .Append(stLocData.ZZ_MTART)
                .Append("#").Append(stLocData.ZZ_MATNR)
                .Append("#").Append(stLocData.ZZ_PSTYV)
                .Append("#").Append(stLocData.ZZ_SPART)
                .Append("#").Append(stLocData.ZZ_KUNNR)
                .Append("#").Append(stLocData.ZZ_CUSTOMER_CYL)
                .ToString();
        }

        public string Oid
        {
            get { return oid; }
        }

        public string InternalKey
        {
            get { return internalKey; }
        }

        public string DeliveryNumber
        {
            get { return deliveryNumber; }
        }

        public string Werks
        {
            get { return stLocData.ZZ_WERKS; }
        }

        public string Mtart
        {
            get { return stLocData.ZZ_MTART; }
        }

        public string Matnr
        {
            get { return stLocData.ZZ_MATNR; }
        }

        public string Pstyv
        {
            get { return stLocData.ZZ_PSTYV; }
        }

        public string Spart
        {
            get { return stLocData.ZZ_SPART; }
        }

        public string Kunnr
        {
            get { return stLocData.ZZ_KUNNR; }
        }

        public string CustomerOwned
        {
            get { return stLocData.ZZ_CUSTOMER_CYL; }
        }

        /// <summary>
        /// The storage location is the looked-up result and is part of neither key.
        /// </summary>
        public string StorageLocation
        {
            get { return stLocData.ZZ_LGORT; }
        }
    }
}
