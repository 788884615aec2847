/*
 * Holds one description record in the urn:sap-com:document:sap:rfc:functions namespace: four
 * strings that XmlSerializer reads and writes as unqualified elements of the same names, each
 * property only passing its field through with no validation.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PRODUCTDESCRIPTION {
        
        private string dESCRIPTIONField;
        
        private string lANGUAGEField;
        
        /// <summary>
        /// Text counterpart of ZMCT_S_PRODUCT's PRODUCTNUMBER; no object reference connects them,
        /// so any join has to compare the text outside these classes.
        /// </summary>
        private string pRODUCTNUMBERField;
        
        private string uNITField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                // Stored verbatim, null or empty included; there is no length limit here and
                // surrounding whitespace is not trimmed.
                this.dESCRIPTIONField = value;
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
        public string PRODUCTNUMBER {
            get {
                return this.pRODUCTNUMBERField;
            }
            set {
                this.pRODUCTNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UNIT {
            get {
                return this.uNITField;
            }
            set {
                this.uNITField = value;
            }
        }
    }
}
