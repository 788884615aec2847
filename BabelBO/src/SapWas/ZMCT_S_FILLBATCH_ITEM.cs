/*
 * Holds one flat record of twenty text values and five decimal quantities, declared here, for
 * XmlSerializer under the urn:sap-com:document:sap:rfc:functions namespace. Each public property
 * reads and writes only its own private field, so there is no shared state, no required order of
 * assignment and no value computed from another. The element names come straight from the property
 * names and are written unqualified, so renaming a property changes the XML this record produces
 * and accepts.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_FILLBATCH_ITEM {
        
        /// <summary>
        /// AMEIN and MEINS are independent strings, and no decimal in this class is scaled or
        /// converted using either of them.
        /// </summary>
        private string aMEINField;
        
        /// <summary>
        /// AUART and BWTTY, like the other codes here, are stored without any check against allowed
        /// values.
        /// </summary>
        private string aUARTField;
        
        /// <summary>
        /// BATCH is kept as text and passed through unchanged. An empty string is written as an
        /// empty element, while null is left out.
        /// </summary>
        private string bATCHField;
        
        /// <summary>
        /// BUDAT is kept as raw text and is not parsed. Any format a caller assigns is serialized
        /// unchanged, and a malformed value is not caught here.
        /// </summary>
        private string bUDATField;
        
        private string bWTTYField;
        
        /// <summary>
        /// FILLED_QUANTITY, PSMNG and RESIDUAL_QUANTITY are stored independently. Setting
        /// FILLED_QUANTITY to 8 with PSMNG at 10 leaves RESIDUAL_QUANTITY at whatever it held (0 if
        /// never set) rather than 2.
        /// </summary>
        private decimal fILLED_QUANTITYField;
        
        /// <summary>
        /// IS_CONSUMPTION_ONLY is a string rather than a bool, so any text is accepted and passed
        /// through. The class gives no meaning to its values.
        /// </summary>
        private string iS_CONSUMPTION_ONLYField;
        
        private string kZKFGField;
        
        /// <summary>
        /// LGORT, LGORT_CONSUMED and LGORT_EMPTY are three unrelated fields, and assigning one
        /// never copies into the others.
        /// </summary>
        private string lGORTField;
        
        private string lGORT_CONSUMEDField;
        
        private string lGORT_EMPTYField;
        
        /// <summary>
        /// LIQUID2GAS, like IS_CONSUMPTION_ONLY, is free text with no validation on set.
        /// </summary>
        private string lIQUID2GASField;
        
        /// <summary>
        /// MATNR and MATNR_CONSUMED may hold the same or different values, and nothing compares
        /// them.
        /// </summary>
        private string mATNRField;
        
        private string mATNR_CONSUMEDField;
        
        private string mEINSField;
        
        /// <summary>
        /// ORDER_NUMBER and ORDER_POSITION stay strings, so a position such as "000010" keeps its
        /// leading zeros through serialization.
        /// </summary>
        private string oRDER_NUMBERField;
        
        private string oRDER_POSITIONField;
        
        private string pROCESS_ORDERField;
        
        /// <summary>
        /// A decimal has no null, so an unset PSMNG is 0 and is written as 0. A reader cannot tell
        /// a missing value from zero.
        /// </summary>
        private decimal pSMNGField;
        
        /// <summary>
        /// The two consumed quantities are filled separately. Nothing here derives
        /// QUANT_CONSUMED_EME from QUANT_CONSUMED_BME or the reverse, so a caller setting one must
        /// set the other itself.
        /// </summary>
        private decimal qUANT_CONSUMED_BMEField;
        
        private decimal qUANT_CONSUMED_EMEField;
        
        /// <summary>
        /// No range check applies, so negative or very large values up to the decimal limit pass
        /// through. XmlConvert writes them in invariant form, so 12.5 is written as 12.5 under any
        /// culture.
        /// </summary>
        private decimal rESIDUAL_QUANTITYField;
        
        /// <summary>
        /// STOCKTYPE is a single string and is not tied to LGORT or WERKS in any way.
        /// </summary>
        private string sTOCKTYPEField;
        
        /// <summary>
        /// USERNAME is stored and sent as given, with no trimming or length limit enforced here.
        /// </summary>
        private string uSERNAMEField;
        
        /// <summary>
        /// When deserializing, an element missing from the input leaves its string field null and
        /// its decimal field 0, because the serializer only calls setters for elements it finds.
        /// </summary>
        private string wERKSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AMEIN {
            get {
                return this.aMEINField;
            }
            set {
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
        public string BUDAT {
            get {
                return this.bUDATField;
            }
            set {
                this.bUDATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BWTTY {
            get {
                return this.bWTTYField;
            }
            set {
                this.bWTTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal FILLED_QUANTITY {
            get {
                return this.fILLED_QUANTITYField;
            }
            // The setter only stores the value. It raises no change notification and recalculates
            // nothing.
            set {
                this.fILLED_QUANTITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IS_CONSUMPTION_ONLY {
            get {
                return this.iS_CONSUMPTION_ONLYField;
            }
            set {
                this.iS_CONSUMPTION_ONLYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZKFG {
            get {
                return this.kZKFGField;
            }
            set {
                this.kZKFGField = value;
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
        public string PROCESS_ORDER {
            get {
                return this.pROCESS_ORDERField;
            }
            set {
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
        public decimal RESIDUAL_QUANTITY {
            get {
                // Returns the stored value as last assigned or deserialized. It is not computed
                // from FILLED_QUANTITY or PSMNG.
                return this.rESIDUAL_QUANTITYField;
            }
            set {
                this.rESIDUAL_QUANTITYField = value;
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
        public string USERNAME {
            get {
                return this.uSERNAMEField;
            }
            set {
                this.uSERNAMEField = value;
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
