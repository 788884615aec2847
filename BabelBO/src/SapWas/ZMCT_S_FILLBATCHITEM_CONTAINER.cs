/*
 * Groups BARCODE, CONTAINERID and PROCESS_ORDER as three independent strings in one
 * XML-serializable record under the urn:sap-com:document:sap:rfc:functions namespace.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_FILLBATCHITEM_CONTAINER {
        
        /// <summary>
        /// Each element is written unqualified, so it carries no namespace prefix even though the
        /// type itself is bound to that namespace. The element name is the property name, so
        /// renaming a property changes the XML.
        /// </summary>
        private string bARCODEField;
        
        private string cONTAINERIDField;
        
        /// <summary>
        /// PROCESS_ORDER is text, so a value such as "001000123" keeps its leading zeros.
        /// </summary>
        private string pROCESS_ORDERField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE {
            get {
                return this.bARCODEField;
            }
            set {
                this.bARCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PROCESS_ORDER {
            get {
                return this.pROCESS_ORDERField;
            }
            set {
                this.pROCESS_ORDERField = value;
            }
        }
    }
}
