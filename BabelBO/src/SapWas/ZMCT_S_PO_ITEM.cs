/*
 * Holds one record of thirteen text values and two decimal quantities for XmlSerializer, in the
 * namespace from XmlType with unqualified child elements. Each property passes its private field
 * through with no validation. Any relation between the fields is not enforced here, such as
 * between the actual and ordered quantities, or the PO_NUMBER this record shares by name with
 * ZMCT_S_PO_HEADER. Instances share no state, and their properties can be set in any order.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PO_ITEM {
        
        /// <summary>
        /// CHARG, like each string field here, starts as null, is omitted from output while null,
        /// and stays null when its element is missing on read.
        /// </summary>
        private string cHARGField;
        
        private string cONTAINERSTATUSField;
        
        /// <summary>
        /// EXPIREDATE is a string, so no date parsing or format check happens here and the element
        /// text is kept exactly as received.
        /// </summary>
        private string eXPIREDATEField;
        
        private string lGORTField;
        
        private string mATNRField;
        
        /// <summary>
        /// PO_ITEM and S_ORD_ITEM are strings, so their text keeps leading zeros and compares as
        /// text, where 10 sorts before 9.
        /// </summary>
        private string pO_ITEMField;
        
        private string pO_NUMBERField;
        
        /// <summary>
        /// QUANTITY_ACTUAL and QUANTITY_ORDERED are decimals read and written in invariant XML
        /// number form. Text 3.000 reads as 3.000m, while 3,5 fails deserialization. An unset
        /// instance holds 0 for both, which cannot be told apart from a received zero.
        /// </summary>
        private decimal qUANTITY_ACTUALField;
        
        /// <summary>
        /// Nothing compares QUANTITY_ORDERED with QUANTITY_ACTUAL, so an actual above the ordered
        /// amount, such as 12 against 10, is stored without complaint. With both at 0 after
        /// construction, the difference is 0.
        /// </summary>
        private decimal qUANTITY_ORDEREDField;
        
        private string sALES_ORDField;
        
        private string sTOCKTYPEField;
        
        /// <summary>
        /// S_ORD_ITEM has no link to SALES_ORD in code; either may be set without the other.
        /// </summary>
        private string s_ORD_ITEMField;
        
        /// <summary>
        /// UNIT is text independent of the quantity fields, and no conversion between units is
        /// done.
        /// </summary>
        private string uNITField;
        
        /// <summary>
        /// UPDATEFLAG is plain text with no set of allowed values enforced here; whatever string is
        /// assigned is what the serializer writes.
        /// </summary>
        private string uPDATEFLAGField;
        
        /// <summary>
        /// WERKS uses the same element name as ZMCT_S_PLANTDATA.WERKS, but the classes are separate
        /// and no lookup between them happens here.
        /// </summary>
        private string wERKSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CHARG {
            get {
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
        public string EXPIREDATE {
            get {
                return this.eXPIREDATEField;
            }
            set {
                this.eXPIREDATEField = value;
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
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
        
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
        public string PO_NUMBER {
            get {
                return this.pO_NUMBERField;
            }
            set {
                this.pO_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ACTUAL {
            get {
                return this.qUANTITY_ACTUALField;
            }
            set {
                this.qUANTITY_ACTUALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ORDERED {
            get {
                return this.qUANTITY_ORDEREDField;
            }
            set {
                this.qUANTITY_ORDEREDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SALES_ORD {
            get {
                return this.sALES_ORDField;
            }
            set {
                this.sALES_ORDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STOCKTYPE {
            get {
                return this.sTOCKTYPEField;
            }
            set {
                this.sTOCKTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string S_ORD_ITEM {
            get {
                return this.s_ORD_ITEMField;
            }
            set {
                this.s_ORD_ITEMField = value;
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
