using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Stored product text for one language, backed by a backend structure.
    /// </summary>
    public class ProductDescription : APersistentObject {
        ZMCT_S_PRODUCTDESCRIPTION description;

        public override object GetIdentifier() {
            // The type name is prefixed, so keys are unique across persisted types.
            return this.GetType().ToString() + "#" + this.Oid;
        }

        public ProductDescription() {
            this.description = new ZMCT_S_PRODUCTDESCRIPTION();
        }

        public ProductDescription(ZMCT_S_PRODUCTDESCRIPTION description) {
            this.description = description;
        }

        public string Oid {
            // One description per language and product, e.g. "EN#4711".
            get { return this.Language + "#" + this.ProductNumber; }
        }


        #region Properties
        /// <summary>
        /// Ruft die Produktnummer dieser Produktbeschreibung ab, 
        /// oder setzt die Produktnummer fuer diese Produktbeschreibung
        /// </summary>
        public string ProductNumber {
            get { return description.PRODUCTNUMBER; }
            set { description.PRODUCTNUMBER = value; }
        }

        /// <summary>
        /// Ruft die Sprache Produktbeschreibung ab,
        /// oder setzt die Sprache fuer diese Produktbeschreibung
        /// </summary>
        public string Language {
            get { return description.LANGUAGE; }
            set { description.LANGUAGE = value; }
        }

        /// <summary>
        /// Ruft den Text der Produktbeschreibung ab,
        /// oder setzt den Text fuer diese Produktbeschreibung
        /// </summary>
        public string Description {
            get { return description.DESCRIPTION; }
            set { description.DESCRIPTION = value; }
        }

        /// <summary>
        /// Ruft die Masseinheit der Produktbeschreibung ab, 
        /// oder setzt die Masseinheit der Produktbeschreibung
        /// </summary>
        public string Unit {
            get { return description.UNIT; }
            set { description.UNIT = value; }
        }


        #endregion

    }

}
