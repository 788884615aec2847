/*
 * Wraps a ZMCT_S_CUSTOMER_KDMAT record and exposes its four fields as read-only properties. The
 * parameterless constructor creates a record whose four fields are all empty strings rather than
 * null.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {

    public class CustomerMaterial {

        #region members
        private ZMCT_S_CUSTOMER_KDMAT kdMat;
        #endregion

        #region constructors
        /// <summary>
        /// The given record is stored as is, and all properties read directly from it.
        /// </summary>
        public CustomerMaterial(ZMCT_S_CUSTOMER_KDMAT kdMat) {
            this.kdMat = kdMat;
        }

        public CustomerMaterial() {
            this.kdMat = new ZMCT_S_CUSTOMER_KDMAT();
            kdMat.KUNNR = string.Empty;
            kdMat.KUNN2 = string.Empty;
            kdMat.MATNR = string.Empty;
            kdMat.KDMAT = string.Empty;
        }
        #endregion

        #region properties
        public string KunNr {
            get {
                return this.kdMat.KUNNR;
            }
        }

        public string KunNr2 {
            get {
                return this.kdMat.KUNN2;
            }
        }

        public string Matnr {
            get {
                return this.kdMat.MATNR;
            }
        }

        public string KdMat {
            get {
                return this.kdMat.KDMAT;
            }
        }
        #endregion
    }
}
