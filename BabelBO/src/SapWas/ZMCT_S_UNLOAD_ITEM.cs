/*
 * Holds three strings, ITEM_NUMBER, MATNR and CONTAINERSTATUS, as an XmlSerializer record with
 * unqualified elements in the urn:sap-com:document:sap:rfc:functions namespace. Each is a direct
 * get/set over its field, and an element is omitted when its string is null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_UNLOAD_ITEM {
        
        private string iTEM_NUMBERField;
        
        private string mATNRField;
        
        /// <summary>
        /// CONTAINERSTATUS is free text. Any value is accepted and kept unchanged.
        /// </summary>
        private string cONTAINERSTATUSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_NUMBER {
            get {
                return this.iTEM_NUMBERField;
            }
            set {
                this.iTEM_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR {
            get {
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERSTATUS {
            get {
                return this.cONTAINERSTATUSField;
            }
            set {
                this.cONTAINERSTATUSField = value;
            }
        }
    }
}
