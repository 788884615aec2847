using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Encapsulates a costcenter-object from the SAP-system.
    /// </summary>
    public class Costcenter {
        /// <summary>
        /// Id and Name read straight from this record. Their setters are private, so a Costcenter
        /// cannot change after it has been built.
        /// </summary>
        private ZMCT_S_COSTCENTER costcenter;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="costcenter"></param>
        public Costcenter(ZMCT_S_COSTCENTER costcenter) {
            this.costcenter = costcenter;
        }

        /// <summary>
        /// This private constructor creates an empty record, for use only from inside the class.
        /// </summary>
        private Costcenter() {
            this.costcenter = new ZMCT_S_COSTCENTER();
        }

        /// <summary>
        /// Returns the ID for this costcenter.
        /// </summary>
        public string Id {
            get {
                return costcenter.KOSTL;
            }
            private set {
                costcenter.KOSTL = value;
            }
        }

        /// <summary>
        /// Returns the name for this costcenter.
        /// </summary>
        public string Name {
            get { return costcenter.KTEXT; }
            private set { costcenter.KTEXT = value; }
        }
    }
}
