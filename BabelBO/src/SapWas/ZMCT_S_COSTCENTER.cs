/*
 * Holds a KOSTL and KTEXT string pair as an XML-serializable record in the
 * urn:sap-com:document:sap:rfc:functions namespace, each property reading and writing its own
 * field.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_COSTCENTER {
        
        private string kOSTLField;
        
        private string kTEXTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KOSTL {
            get {
                return this.kOSTLField;
            }
            // No format or length check is made on the stored value.
            set {
                this.kOSTLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KTEXT {
            get {
                return this.kTEXTField;
            }
            // KTEXT is stored independently of KOSTL; changing one never updates the other.
            set {
                this.kTEXTField = value;
            }
        }
    }
}
