/*
 * Holds one record of three strings in the urn:sap-com:document:sap:rfc:functions namespace for
 * XmlSerializer, each property a direct pass-through to its field with no checks.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_REJECTION {
        
        /// <summary>
        /// Kept as text, so any AUGRU code round-trips unchanged, leading zeros included; while
        /// null, the element is omitted on output.
        /// </summary>
        private string aUGRUField;
        
        private string lANGUAGEField;
        
        private string rEASONField;
        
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
        public string LANGUAGE {
            get {
                return this.lANGUAGEField;
            }
            set {
                this.lANGUAGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REASON {
            // Returns null when the element was absent, so display code must supply its own
            // fallback text.
            get {
                return this.rEASONField;
            }
            set {
                this.rEASONField = value;
            }
        }
    }
}
