/*
 * Holds BARCODE, ITEM_NUMBER and MOVEMENTSTATUS as three text values in a serializable record
 * under the urn:sap-com:document:sap:rfc:functions namespace, with no behavior beyond get and set.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_GM_ITEM_CONTAINER {
        
        private string bARCODEField;
        
        /// <summary>
        /// ITEM_NUMBER stays text, so a value such as "000020" keeps its leading zeros.
        /// </summary>
        private string iTEM_NUMBERField;
        
        /// <summary>
        /// MOVEMENTSTATUS is a string, not an enum, so any text is accepted and written unchanged.
        /// Nothing here restricts it to known states.
        /// </summary>
        private string mOVEMENTSTATUSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE {
            get {
                return this.bARCODEField;
            }
            set {
                // Setters do not trim, so trailing spaces in BARCODE are serialized as part of the
                // value.
                this.bARCODEField = value;
            }
        }
        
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
        public string MOVEMENTSTATUS {
            get {
                return this.mOVEMENTSTATUSField;
            }
            set {
                this.mOVEMENTSTATUSField = value;
            }
        }
    }
}
