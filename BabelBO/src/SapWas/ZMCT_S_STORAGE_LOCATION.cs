/*
 * Holds three text values, LGOBE, LGORT and WERKS, that XmlSerializer reads from and writes to
 * unqualified elements of the same names in the RFC functions namespace. The properties store and
 * return values unchanged.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_STORAGE_LOCATION {
        
        /// <summary>
        /// Null until set. A null value means the LGOBE element is omitted on writing, not written
        /// empty.
        /// </summary>
        private string lGOBEField;
        
        private string lGORTField;
        
        private string wERKSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LGOBE {
            get {
                return this.lGOBEField;
            }
            set {
                this.lGOBEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LGORT {
            get {
                return this.lGORTField;
            }
            set {
                // No check ties LGORT to WERKS; any pair of strings is stored.
                this.lGORTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WERKS {
            get {
                return this.wERKSField;
            }
            set {
                this.wERKSField = value;
            }
        }
    }
}
