/*
 * Carries six string values (COMPANYCODE, CONTAINERID, MATNR, RETURNDATE, STORAGELOCATION and
 * WERKS) as an XML-serializable record in the same "urn:sap-com:document:sap:rfc:functions" type
 * namespace as the other records. Every property passes straight through to its private field, so
 * the class adds no validation, defaults or conversion.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_MISSING_MVT {
        
        /// <summary>
        /// Each field starts as null. A null value is left out of the XML, and a missing element
        /// leaves the field null when read back.
        /// </summary>
        private string cOMPANYCODEField;
        
        private string cONTAINERIDField;
        
        private string mATNRField;
        
        /// <summary>
        /// RETURNDATE is text rather than a DateTime, so it keeps whatever format the caller or the
        /// incoming XML gives it. Nothing here parses or checks it.
        /// </summary>
        private string rETURNDATEField;
        
        private string sTORAGELOCATIONField;
        
        private string wERKSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            // The CONTAINERID element name also appears on ZMCT_ICEBINDATA and ZMCT_MOVEMENT, but
            // the classes share no state, so copying a value between them is up to the caller.
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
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
        public string RETURNDATE {
            get {
                return this.rETURNDATEField;
            }
            set {
                this.rETURNDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STORAGELOCATION {
            get {
                return this.sTORAGELOCATIONField;
            }
            set {
                this.sTORAGELOCATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WERKS {
            get {
                return this.wERKSField;
            }
            set {
                // The setter stores the string exactly as given, with no trimming, padding or
                // length check.
                this.wERKSField = value;
            }
        }
    }
}
