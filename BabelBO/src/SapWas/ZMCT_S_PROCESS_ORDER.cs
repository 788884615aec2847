/*
 * Holds one record of a structure typed in the urn:sap-com:document:sap:rfc:functions namespace as
 * a plain object that XmlSerializer fills from XML and writes back out, with 20 string and 5
 * decimal elements. Each public property only reads or writes its private backing field, so no
 * value is checked, trimmed, converted or cross-checked on the way in or out. Every property maps
 * to an unqualified child element of the same name, so renaming a property changes the XML it
 * reads and writes. A new instance starts with null strings and zero decimals, keeps no shared
 * state and needs no particular order of calls.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PROCESS_ORDER {
        
        /// <summary>
        /// Null until assigned; while it is null, XmlSerializer leaves the AMEIN element out of the
        /// output, so the receiver sees no element at all rather than an empty one.
        /// </summary>
        private string aMEINField;
        
        /// <summary>
        /// Kept as raw text with no list of allowed codes, so any AUART value, known or not,
        /// deserializes and serializes unchanged.
        /// </summary>
        private string aUARTField;
        
        private string fILLSTATIONField;
        
        /// <summary>
        /// GAMNG is a value type and can never be null: an absent element leaves it at 0, and it is
        /// always written, so a missing value and a real 0 look identical to whoever reads the XML.
        /// </summary>
        private decimal gAMNGField;
        
        /// <summary>
        /// Parsed with invariant XML number rules: the text 12.500 reads as 12.500m and is written
        /// back as 12.500 because decimal keeps its scale, while 1,5, 1e3 or an empty element makes
        /// deserialization throw.
        /// </summary>
        private decimal iGMNGField;
        
        private string lGORTField;
        
        /// <summary>
        /// Independent of lGORTField and lGORT_EMPTYField; nothing here keeps the three LGORT
        /// values consistent, so any such rule must live in the code that fills the object.
        /// </summary>
        private string lGORT_CONSUMEDField;
        
        private string lGORT_EMPTYField;
        
        /// <summary>
        /// A string, not a bool, so whatever flag text arrives is stored verbatim and no value is
        /// turned into true or false here.
        /// </summary>
        private string lIQUID2GASField;
        
        /// <summary>
        /// Like the LGORT trio, MATNR, MATNR_CONSUMED and MATNR_EMPTY are three unrelated strings
        /// as far as this class is concerned; setting one never changes the others.
        /// </summary>
        private string mATNRField;
        
        private string mATNR_CONSUMEDField;
        
        private string mATNR_EMPTYField;
        
        private string mEINSField;
        
        /// <summary>
        /// Held as text, so leading zeros survive a round trip: 000123 is read and written as
        /// 000123, where a numeric type would have turned it into 123.
        /// </summary>
        private string oRDER_NUMBERField;
        
        /// <summary>
        /// ORDER_POSITION is separate from ORDER_NUMBER; the class forms no combined key and does
        /// not check that both are set.
        /// </summary>
        private string oRDER_POSITIONField;
        
        private string pLNALField;
        
        private string pLNNRField;
        
        private string pROCESS_ORDERField;
        
        /// <summary>
        /// Text outside decimal's range of about ±7.9e28 throws while parsing and aborts the whole
        /// read; fractional digits beyond decimal's 28 to 29 significant digits are rounded rather
        /// than rejected.
        /// </summary>
        private decimal pSMNGField;
        
        private decimal qUANT_CONSUMED_BMEField;
        
        /// <summary>
        /// Stored beside QUANT_CONSUMED_BME with no link between them; the class never derives one
        /// from the other, so callers must set both when both are needed.
        /// </summary>
        private decimal qUANT_CONSUMED_EMEField;
        
        private string sTOCKTYPEField;
        
        private string uEBTKField;
        
        private string wERKSField;
        
        private string wERKS_EMPTYField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AMEIN {
            get {
                // Returns the stored reference as is, so callers get null for an unset or absent
                // element and must check for it themselves.
                return this.aMEINField;
            }
            set {
                // Accepts any string, including null or empty, with no length or format check; no
                // limit is enforced here.
                this.aMEINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AUART {
            get {
                return this.aUARTField;
            }
            set {
                this.aUARTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLSTATION {
            get {
                return this.fILLSTATIONField;
            }
            set {
                this.fILLSTATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal GAMNG {
            get {
                return this.gAMNGField;
            }
            set {
                this.gAMNGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal IGMNG {
            get {
                return this.iGMNGField;
            }
            set {
                // Negative and fractional values are accepted; the setter applies no range check
                // to IGMNG.
                this.iGMNGField = value;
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
        public string LGORT_CONSUMED {
            get {
                return this.lGORT_CONSUMEDField;
            }
            set {
                this.lGORT_CONSUMEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LGORT_EMPTY {
            get {
                return this.lGORT_EMPTYField;
            }
            set {
                this.lGORT_EMPTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LIQUID2GAS {
            get {
                return this.lIQUID2GASField;
            }
            set {
                this.lIQUID2GASField = value;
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
        public string MATNR_CONSUMED {
            get {
                return this.mATNR_CONSUMEDField;
            }
            set {
                this.mATNR_CONSUMEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_EMPTY {
            get {
                return this.mATNR_EMPTYField;
            }
            set {
                this.mATNR_EMPTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MEINS {
            get {
                return this.mEINSField;
            }
            set {
                this.mEINSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDER_NUMBER {
            get {
                return this.oRDER_NUMBERField;
            }
            set {
                this.oRDER_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDER_POSITION {
            get {
                return this.oRDER_POSITIONField;
            }
            set {
                this.oRDER_POSITIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PLNAL {
            get {
                return this.pLNALField;
            }
            set {
                this.pLNALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PLNNR {
            get {
                return this.pLNNRField;
            }
            set {
                this.pLNNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PROCESS_ORDER {
            get {
                return this.pROCESS_ORDERField;
            }
            set {
                // Assigning replaces the previous text with no change notification, so anything
                // holding the old PROCESS_ORDER value is not told.
                this.pROCESS_ORDERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal PSMNG {
            get {
                return this.pSMNGField;
            }
            set {
                this.pSMNGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANT_CONSUMED_BME {
            get {
                return this.qUANT_CONSUMED_BMEField;
            }
            set {
                this.qUANT_CONSUMED_BMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANT_CONSUMED_EME {
            get {
                return this.qUANT_CONSUMED_EMEField;
            }
            set {
                this.qUANT_CONSUMED_EMEField = value;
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
        public string UEBTK {
            get {
                return this.uEBTKField;
            }
            set {
                this.uEBTKField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WERKS_EMPTY {
            get {
                return this.wERKS_EMPTYField;
            }
            set {
                // WERKS_EMPTY is never compared with WERKS; the two may hold the same text,
                // different text or null without any error.
                this.wERKS_EMPTYField = value;
            }
        }
    }
}
