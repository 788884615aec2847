/*
 * Holds a record of three text values and one decimal quantity for XmlSerializer, in the namespace
 * named by XmlType with unqualified child elements. The properties are plain pass-throughs to
 * their fields, so nothing here checks that QUANTITY and UNIT belong together or converts between
 * units.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_MATNR_MASSPROD_QUAN {
        
        private string bATCHNUMBERField;
        
        private string mATNRField;
        
        /// <summary>
        /// QUANTITY is a decimal parsed and written in invariant XML number form with a point
        /// separator. Element text 12.5 reads as 12.5m, while 12,5 fails and makes deserialization
        /// throw. An unset instance holds 0 rather than null.
        /// </summary>
        private decimal qUANTITYField;
        
        private string uNITField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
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
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                this.qUANTITYField = value;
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
