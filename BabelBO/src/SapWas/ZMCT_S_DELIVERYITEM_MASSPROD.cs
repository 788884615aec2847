/*
 * Carries one record of three text keys, a unit and two decimal quantities for XmlSerializer under
 * the urn:sap-com:document:sap:rfc:functions namespace. Setters store values unchanged and getters
 * return them, so no field depends on another and values can be assigned in any order.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_DELIVERYITEM_MASSPROD {
        
        /// <summary>
        /// Text fields stay null until set. XmlSerializer leaves a null string out of the output
        /// rather than writing an empty element, and a field whose element is absent on reading
        /// stays null.
        /// </summary>
        private string bATCHNUMBERField;
        
        private string dELIVERY_NUMBERField;
        
        private string iTEM_NUMBERField;
        
        /// <summary>
        /// A decimal cannot be null, so an unset quantity is 0 and is still written as 0. A reader
        /// cannot tell "not given" from zero.
        /// </summary>
        private decimal qUANTITY_DELIVEREDField;
        
        /// <summary>
        /// Nothing ties QUANTITY_PICKED to QUANTITY_DELIVERED. A picked 5 with a delivered 7 is
        /// stored as is, and negative values pass through too.
        /// </summary>
        private decimal qUANTITY_PICKEDField;
        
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
        public string DELIVERY_NUMBER {
            get {
                return this.dELIVERY_NUMBERField;
            }
            set {
                this.dELIVERY_NUMBERField = value;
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
        public decimal QUANTITY_DELIVERED {
            get {
                return this.qUANTITY_DELIVEREDField;
            }
            set {
                this.qUANTITY_DELIVEREDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_PICKED {
            get {
                return this.qUANTITY_PICKEDField;
            }
            set {
                // XmlConvert writes decimals in invariant form, so 12.5 appears as "12.5" whatever
                // the thread culture.
                this.qUANTITY_PICKEDField = value;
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
