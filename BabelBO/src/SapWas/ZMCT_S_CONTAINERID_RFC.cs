/*
 * Wraps a single CONTAINERID string as an XML-serializable record in the
 * urn:sap-com:document:sap:rfc:functions namespace.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CONTAINERID_RFC {
        
        private string cONTAINERIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            // Stores the value unchanged; a null here means the CONTAINERID element is left out
            // when serialized.
            set {
                this.cONTAINERIDField = value;
            }
        }
    }
}
