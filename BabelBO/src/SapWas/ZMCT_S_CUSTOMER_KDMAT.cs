/*
 * Carries four string values that XmlSerializer writes as unqualified child elements named after
 * the properties, in the urn:sap-com:document:sap:rfc:functions type namespace; each accessor only
 * reads or writes its own field.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CUSTOMER_KDMAT {
        
        /// <summary>
        /// Fields default to null, and a null string is omitted from the serialized XML rather than
        /// written as an empty element.
        /// </summary>
        private string kDMATField;
        
        private string kUNN2Field;
        
        private string kUNNRField;
        
        private string mATNRField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KDMAT {
            get {
                return this.kDMATField;
            }
            set {
                this.kDMATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KUNN2 {
            get {
                return this.kUNN2Field;
            }
            set {
                this.kUNN2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KUNNR {
            get {
                return this.kUNNRField;
            }
            set {
                this.kUNNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR {
            // MATNR and KDMAT are independent strings; setting one does not look up or change the
            // other, so keeping them consistent is up to the caller.
            get {
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
    }
}
