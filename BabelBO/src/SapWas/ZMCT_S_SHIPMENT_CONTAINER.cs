/*
 * Holds one container row for XML exchange in the urn:sap-com:document:sap:rfc:functions
 * namespace. XmlSerializer maps BARCODE and SHIPMENT_NUMBER to unqualified child elements of the
 * same names, writes them from the two fields and fills the fields back on reading.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_SHIPMENT_CONTAINER {
        
        /// <summary>
        /// Null until set or read. A null value leaves the BARCODE element out of the written XML,
        /// while an empty string writes an empty element.
        /// </summary>
        private string bARCODEField;
        
        private string sHIPMENT_NUMBERField;
        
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
        public string SHIPMENT_NUMBER {
            get {
                return this.sHIPMENT_NUMBERField;
            }
            set {
                this.sHIPMENT_NUMBERField = value;
            }
        }
    }
}
