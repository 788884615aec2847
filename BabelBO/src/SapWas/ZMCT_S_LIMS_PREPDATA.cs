/*
 * Carries three text values as one XML record for XmlSerializer. The type sits in the namespace
 * set by XmlType, and its child elements are left unqualified, so they are written and matched in
 * no namespace. Each property passes its private field through unchanged, and nothing here parses,
 * trims or checks the text.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_LIMS_PREPDATA {
        
        private string cONTAINERIDField;
        
        /// <summary>
        /// ORDER_ITEM and ORDER_NUMBER are strings, so element text such as leading zeros is kept
        /// exactly as written and not converted to a number.
        /// </summary>
        private string oRDER_ITEMField;
        
        private string oRDER_NUMBERField;
        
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
        public string ORDER_ITEM {
            get {
                return this.oRDER_ITEMField;
            }
            set {
                this.oRDER_ITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDER_NUMBER {
            get {
                return this.oRDER_NUMBERField;
            }
            set {
                this.oRDER_NUMBERField = value;
            }
        }
    }
}
