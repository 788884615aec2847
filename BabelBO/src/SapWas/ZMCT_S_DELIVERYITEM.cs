/*
 * Holds one record of twenty-three values that XmlSerializer maps to unqualified child elements
 * named after the properties, in the urn:sap-com:document:sap:rfc:functions type namespace. Most
 * are strings passed through unchanged. The two quantities are decimals, each paired with a
 * Specified flag that the serializer both consults and sets. DELIVERY_NUMBER repeats an element
 * name of the delivery record, and DELIVERY_NUMBER and ITEM_NUMBER both repeat names of the
 * container record. Each accessor only reads or writes its own field.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_DELIVERYITEM {
        
        private string bUKRSField;
        
        private string cHARGField;
        
        /// <summary>
        /// CONTAINERSTATUS and CONTAINERTYPE are kept as raw strings; no enumeration restricts
        /// their values.
        /// </summary>
        private string cONTAINERSTATUSField;
        
        private string cONTAINERTYPEField;
        
        private string dELIVERY_NUMBERField;
        
        private string iTEM_NUMBERField;
        
        private string iTEM_TYPEField;
        
        private string kDMATField;
        
        private string lGORTField;
        
        private string mATNRField;
        
        /// <summary>
        /// A decimal cannot be null, so this field alone cannot show whether the element was
        /// present; it holds 0 both for an absent element and for an explicit 0.
        /// </summary>
        private decimal qUANTITY_ACTUALField;
        
        /// <summary>
        /// XmlSerializer writes QUANTITY_ACTUAL only while this flag is true and sets it to true
        /// when the element is read, so the flag is the only record of whether a quantity was
        /// supplied.
        /// </summary>
        private bool qUANTITY_ACTUALFieldSpecified;
        
        private decimal qUANTITY_ORDEREDField;
        
        private bool qUANTITY_ORDEREDFieldSpecified;
        
        private string rECEIVING_PLANTField;
        
        private string rECEIVING_STORLOCField;
        
        private string tRACKEDField;
        
        private string uEPOSField;
        
        private string uNITField;
        
        private string uPDATEFLAGField;
        
        private string vGBELField;
        
        private string vGBEL_ACCOUNTField;
        
        private string vGPOSField;
        
        private string vGPOS_ACCOUNTField;
        
        private string wERKSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUKRS {
            get {
                return this.bUKRSField;
            }
            set {
                this.bUKRSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CHARG {
            get {
                // Returns null when the CHARG element was absent; an empty element gives an empty
                // string instead.
                return this.cHARGField;
            }
            set {
                this.cHARGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERSTATUS {
            get {
                return this.cONTAINERSTATUSField;
            }
            set {
                this.cONTAINERSTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERTYPE {
            get {
                return this.cONTAINERTYPEField;
            }
            set {
                this.cONTAINERTYPEField = value;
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
                // ITEM_NUMBER is text, so 000010 and 10 are different values; any comparison with
                // ITEM_NUMBER on a container record needs both sides padded the same way.
                return this.iTEM_NUMBERField;
            }
            set {
                this.iTEM_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_TYPE {
            get {
                return this.iTEM_TYPEField;
            }
            set {
                this.iTEM_TYPEField = value;
            }
        }
        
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
        public string LGORT {
            get {
                return this.lGORTField;
            }
            set {
                this.lGORTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR {
            get {
                // KDMAT and MATNR sit side by side here, as on the customer material record, but
                // this class does not resolve one from the other.
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ACTUAL {
            get {
                return this.qUANTITY_ACTUALField;
            }
            set {
                // Setting the quantity does not set QUANTITY_ACTUALSpecified: assigning 12.5 while
                // the flag is still false leaves the element out of the XML entirely.
                this.qUANTITY_ACTUALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_ACTUALSpecified {
            get {
                // Marked XmlIgnore, so the flag itself is never written as an element; it only
                // steers whether QUANTITY_ACTUAL is emitted.
                return this.qUANTITY_ACTUALFieldSpecified;
            }
            set {
                this.qUANTITY_ACTUALFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ORDERED {
            get {
                // On reading, the element text is parsed as an XML Schema decimal with a dot
                // separator, so 1.5 becomes 1.5m while 1,5 makes deserialization throw.
                return this.qUANTITY_ORDEREDField;
            }
            set {
                this.qUANTITY_ORDEREDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_ORDEREDSpecified {
            get {
                return this.qUANTITY_ORDEREDFieldSpecified;
            }
            set {
                // Must be set to true alongside QUANTITY_ORDERED when building a request;
                // otherwise the ordered quantity is omitted even if it is non-zero.
                this.qUANTITY_ORDEREDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RECEIVING_PLANT {
            get {
                // RECEIVING_PLANT and WERKS are independent strings; neither defaults to the other
                // when one is empty.
                return this.rECEIVING_PLANTField;
            }
            set {
                this.rECEIVING_PLANTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RECEIVING_STORLOC {
            get {
                return this.rECEIVING_STORLOCField;
            }
            set {
                this.rECEIVING_STORLOCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TRACKED {
            get {
                // TRACKED is text rather than bool, so whatever indicator string the XML holds is
                // kept, and a missing element reads as null rather than false.
                return this.tRACKEDField;
            }
            set {
                this.tRACKEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UEPOS {
            get {
                // UEPOS is a string like ITEM_NUMBER; nothing here checks that it names an
                // existing item.
                return this.uEPOSField;
            }
            set {
                this.uEPOSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UNIT {
            get {
                // UNIT is not tied to the quantities in code; changing it does not rescale
                // QUANTITY_ACTUAL or QUANTITY_ORDERED.
                return this.uNITField;
            }
            set {
                this.uNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UPDATEFLAG {
            get {
                return this.uPDATEFLAGField;
            }
            set {
                this.uPDATEFLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VGBEL {
            get {
                // VGBEL and VGBEL_ACCOUNT, like VGPOS and VGPOS_ACCOUNT, are separate elements
                // whose names share a prefix; each one is set and serialized on its own.
                return this.vGBELField;
            }
            set {
                this.vGBELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VGBEL_ACCOUNT {
            get {
                return this.vGBEL_ACCOUNTField;
            }
            set {
                this.vGBEL_ACCOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VGPOS {
            get {
                return this.vGPOSField;
            }
            set {
                this.vGPOSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VGPOS_ACCOUNT {
            get {
                return this.vGPOS_ACCOUNTField;
            }
            set {
                this.vGPOS_ACCOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WERKS {
            get {
                // The setter stores the reference as given; the serializer reads it back from this
                // field when writing XML.
                return this.wERKSField;
            }
            set {
                this.wERKSField = value;
            }
        }
    }
}
