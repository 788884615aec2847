/*
 * Holds one record of twenty-seven string values that XmlSerializer maps one-to-one to unqualified
 * child elements named after the properties, within the urn:sap-com:document:sap:rfc:functions
 * type namespace. Each property only reads or writes its own private field. No value is parsed,
 * defaulted or validated here, even where the name suggests a date, number or flag. A property
 * left null is omitted when serializing, and a missing element leaves its property null when
 * reading. DELIVERY_NUMBER also appears, with the same element name and string type, on the item
 * and container records.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_DELIVERY {
        
        /// <summary>
        /// All fields start null; the serializer fills only those whose elements are present, so a
        /// partially populated XML record yields an object with the rest still null.
        /// </summary>
        private string aUARTField;
        
        private string bEROTField;
        
        /// <summary>
        /// bSTDKField and the next field, bSTKDField, differ only by swapped letters and back the
        /// separate elements BSTDK and BSTKD; using the wrong one moves the value into the other
        /// element.
        /// </summary>
        private string bSTDKField;
        
        private string bSTKDField;
        
        private string bUKRSField;
        
        private string dELIVERY_DATEField;
        
        private string dELIVERY_NUMBERField;
        
        private string dELIVERY_TYPEField;
        
        private string dEPALLET_STOField;
        
        private string dRIVER_IDField;
        
        private string dRIVER_NAMEField;
        
        private string eKGRPField;
        
        private string gM_TESTERS_STOField;
        
        private string mAX_ITEM_NUMBERField;
        
        private string oRDER_REASONField;
        
        private string rEJECTION_REASONField;
        
        private string sHIPTO_PARTYField;
        
        private string sOLDTO_PARTYField;
        
        private string sPARTField;
        
        private string sTATUSField;
        
        private string sTO2STEPField;
        
        private string uPDATEFLAGField;
        
        private string vEHICLE_IDField;
        
        private string vKBURField;
        
        private string vKORGField;
        
        private string vSTELField;
        
        private string vTWEGField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AUART {
            // AUART is returned exactly as read; the class keeps no list of allowed values.
            get {
                return this.aUARTField;
            }
            set {
                this.aUARTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BEROT {
            get {
                // Returns null when the BEROT element was absent from the XML that was read.
                return this.bEROTField;
            }
            set {
                this.bEROTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BSTDK {
            get {
                // Returns what was stored for BSTDK only; it never falls back to BSTKD.
                return this.bSTDKField;
            }
            set {
                this.bSTDKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BSTKD {
            get {
                return this.bSTKDField;
            }
            set {
                this.bSTKDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUKRS {
            get {
                // BUKRS also exists on the item record; the two are separate objects, so changing
                // one never updates the other.
                return this.bUKRSField;
            }
            set {
                this.bUKRSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_DATE {
            get {
                // The date is kept as raw text with no DateTime conversion, so its format is
                // whatever the XML carried, and an impossible value such as 99999999 is stored
                // without error.
                return this.dELIVERY_DATEField;
            }
            set {
                this.dELIVERY_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_NUMBER {
            get {
                // Returns the string untouched, so leading zeros survive: 0080001234 stays ten
                // characters, which matters if callers compare it with DELIVERY_NUMBER on an item
                // or container record.
                return this.dELIVERY_NUMBERField;
            }
            set {
                this.dELIVERY_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_TYPE {
            get {
                return this.dELIVERY_TYPEField;
            }
            set {
                this.dELIVERY_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DEPALLET_STO {
            get {
                // DEPALLET_STO, GM_TESTERS_STO and STO2STEP are all strings, so any indicator text
                // is passed through. Nothing here maps them to bool, and an empty string and null
                // remain distinct values.
                return this.dEPALLET_STOField;
            }
            set {
                this.dEPALLET_STOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DRIVER_ID {
            get {
                return this.dRIVER_IDField;
            }
            set {
                this.dRIVER_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DRIVER_NAME {
            get {
                return this.dRIVER_NAMEField;
            }
            set {
                this.dRIVER_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EKGRP {
            get {
                return this.eKGRPField;
            }
            set {
                this.eKGRPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GM_TESTERS_STO {
            get {
                return this.gM_TESTERS_STOField;
            }
            set {
                this.gM_TESTERS_STOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MAX_ITEM_NUMBER {
            get {
                // The count is text, not an int: 0010 and 10 are different strings here, and
                // arithmetic on it needs an explicit parse that can fail.
                return this.mAX_ITEM_NUMBERField;
            }
            set {
                this.mAX_ITEM_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDER_REASON {
            get {
                // ORDER_REASON and REJECTION_REASON are separate elements; setting one leaves the
                // other unchanged.
                return this.oRDER_REASONField;
            }
            set {
                this.oRDER_REASONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REJECTION_REASON {
            get {
                return this.rEJECTION_REASONField;
            }
            set {
                this.rEJECTION_REASONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SHIPTO_PARTY {
            get {
                // SHIPTO_PARTY and SOLDTO_PARTY are independent strings; nothing copies one into
                // the other when one is missing.
                return this.sHIPTO_PARTYField;
            }
            set {
                this.sHIPTO_PARTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SOLDTO_PARTY {
            get {
                return this.sOLDTO_PARTYField;
            }
            set {
                this.sOLDTO_PARTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SPART {
            get {
                return this.sPARTField;
            }
            set {
                this.sPARTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STATUS {
            get {
                // STATUS is free text to this class; no set of allowed values is enforced, so an
                // unexpected code is stored and serialized as is.
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STO2STEP {
            get {
                return this.sTO2STEPField;
            }
            set {
                this.sTO2STEPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UPDATEFLAG {
            get {
                // UPDATEFLAG is held as a string like every other field here, so the serializer
                // writes it exactly as set and omits it when null.
                return this.uPDATEFLAGField;
            }
            set {
                this.uPDATEFLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VEHICLE_ID {
            get {
                // DRIVER_ID, DRIVER_NAME and VEHICLE_ID are stored independently; setting an
                // identifier does not fill in the matching name.
                return this.vEHICLE_IDField;
            }
            set {
                this.vEHICLE_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VKBUR {
            get {
                // VKBUR, VSTEL and EKGRP are plain strings with no lookup behind them.
                return this.vKBURField;
            }
            set {
                this.vKBURField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VKORG {
            get {
                // VKORG, VTWEG and SPART use the same element names and string type as on the
                // customer contact record, so values move between them without conversion.
                return this.vKORGField;
            }
            set {
                this.vKORGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VSTEL {
            get {
                return this.vSTELField;
            }
            set {
                this.vSTELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VTWEG {
            get {
                return this.vTWEGField;
            }
            set {
                // Like every setter here, this assigns the value directly, so a later
                // serialization reflects the last value set.
                this.vTWEGField = value;
            }
        }
    }
}
