/*
 * Pairs two barcode strings, BARCODE_SUB and BARCODE_SUPER, as one XML record in the
 * urn:sap-com:document:sap:rfc:functions namespace for XmlSerializer; both properties simply read
 * and write their backing fields.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CONCONTENT_BC {
        
        private string bARCODE_SUBField;
        
        private string bARCODE_SUPERField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE_SUB {
            get {
                return this.bARCODE_SUBField;
            }
            // Nothing ties the two values together here: either may be null, empty or equal to the
            // other.
            set {
                this.bARCODE_SUBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE_SUPER {
            get {
                return this.bARCODE_SUPERField;
            }
            set {
                this.bARCODE_SUPERField = value;
            }
        }
    }
}
