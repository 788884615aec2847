/*
 * Holds a three-string record, AUGRU, BEZEI and SPRAS, for XmlSerializer in the namespace from
 * XmlType. Each property stores and returns its field unchanged.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_ORDER_REASON {
        
        /// <summary>
        /// A missing AUGRU element leaves the field null after deserialization, and a null value is
        /// not written back out.
        /// </summary>
        private string aUGRUField;
        
        private string bEZEIField;
        
        /// <summary>
        /// SPRAS is a plain string, so its text is not checked against any code list and its case
        /// is not changed. Any comparison against it is left to the caller.
        /// </summary>
        private string sPRASField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AUGRU {
            get {
                return this.aUGRUField;
            }
            set {
                this.aUGRUField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BEZEI {
            get {
                return this.bEZEIField;
            }
            set {
                this.bEZEIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SPRAS {
            get {
                return this.sPRASField;
            }
            set {
                this.sPRASField = value;
            }
        }
    }
}
