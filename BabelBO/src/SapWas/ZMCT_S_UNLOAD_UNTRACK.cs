/*
 * Holds one line of MATNR, QUANTITY, UNIT, BATCHNUMBER and SCANNED_QUANTITY as an XmlSerializer
 * type in the urn:sap-com:document:sap:rfc:functions namespace, with unqualified elements. The two
 * decimal quantities each have an XmlIgnore'd Specified flag. The serializer reads that flag to
 * decide whether to write the element and sets it when the element is present. The string members
 * are omitted when null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_UNLOAD_UNTRACK {
        
        private string mATNRField;
        
        /// <summary>
        /// QUANTITY and SCANNED_QUANTITY are independent fields. Nothing here compares them or
        /// computes one from the other.
        /// </summary>
        private decimal qUANTITYField;
        
        /// <summary>
        /// This defaults to false, so QUANTITY is left out of the XML until the flag is set.
        /// </summary>
        private bool qUANTITYFieldSpecified;
        
        private string uNITField;
        
        private string bATCHNUMBERField;
        
        private decimal sCANNED_QUANTITYField;

        /// <summary>
        /// This flag is separate from QUANTITYSpecified. Each decimal must be flagged on its own,
        /// so setting one flag has no effect on the other element.
        /// </summary>
        private bool sCANNED_QUANTITYFieldSpecified;
        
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITYSpecified {
            get {
                return this.qUANTITYFieldSpecified;
            }
            set {
                this.qUANTITYFieldSpecified = value;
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
        public decimal SCANNED_QUANTITY {
            get {
                return this.sCANNED_QUANTITYField;
            }
            set {
                // For example, SCANNED_QUANTITY = 3 with SCANNED_QUANTITYSpecified false produces
                // no element. An element reading 0 instead gives 0 with the flag true, so a
                // missing value and a zero stay distinguishable.
                this.sCANNED_QUANTITYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SCANNED_QUANTITYSpecified {
            get {
                return this.sCANNED_QUANTITYFieldSpecified;
            }
            set {
                this.sCANNED_QUANTITYFieldSpecified = value;
            }
        }
    }
}
