/*
 * Holds one item's PO_ITEM, QUANTITY, UNIT, BATCH and BESTBEFOREDATE as an XmlSerializer type in
 * the urn:sap-com:document:sap:rfc:functions namespace, with unqualified elements. QUANTITY is a
 * decimal, and its presence in the XML is controlled by the XmlIgnore'd QUANTITYSpecified flag.
 * The serializer checks that flag when writing and sets it when reading. All other members are
 * strings, and each is omitted when null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PO_ITEM_MASSPROD_QUAN {
        
        private string pO_ITEMField;
        
        /// <summary>
        /// The decimal keeps the quantity's digits exactly. The element text must be a valid
        /// xs:decimal, or deserialization throws an InvalidOperationException.
        /// </summary>
        private decimal qUANTITYField;
        
        /// <summary>
        /// This defaults to false, so a fresh instance writes no QUANTITY element even after
        /// QUANTITY is assigned.
        /// </summary>
        private bool qUANTITYFieldSpecified;
        
        private string uNITField;
        
        private string bATCHField;
        
        private string bESTBEFOREDATEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PO_ITEM {
            get {
                return this.pO_ITEMField;
            }
            set {
                this.pO_ITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                // Assigning QUANTITY does not set QUANTITYSpecified. QUANTITY = 12.5 with the flag
                // left false writes no element, and a reader gets 0.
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
            // UNIT is a separate string that QUANTITY does not consult. Keeping the two in
            // agreement is up to the caller.
            get {
                return this.uNITField;
            }
            set {
                this.uNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCH {
            get {
                return this.bATCHField;
            }
            set {
                this.bATCHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFOREDATE {
            get {
                return this.bESTBEFOREDATEField;
            }
            set {
                this.bESTBEFOREDATEField = value;
            }
        }
    }
}
