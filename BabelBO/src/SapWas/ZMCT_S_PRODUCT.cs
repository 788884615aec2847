/*
 * Holds one record of another structure typed in the urn:sap-com:document:sap:rfc:functions
 * namespace, with 18 string and 5 decimal elements, for XmlSerializer to read and write. Every
 * property is a bare pass-through to its private field, so the object stores exactly what the XML
 * or the caller supplies and derives nothing. Elements are matched by property name without a
 * namespace prefix; decimals follow invariant number rules and strings are kept verbatim. There is
 * no shared state, constructor logic or required call order, and the class attribute makes the
 * debugger step over the accessors.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PRODUCT {
        
        private string aNALYSISTYPEField;
        
        /// <summary>
        /// BATCH is plain text with no format or length check, so an over-long or malformed value
        /// is accepted here unchanged.
        /// </summary>
        private string bATCHField;
        
        /// <summary>
        /// BESTBEFORE is a decimal rather than a date type, so nothing here interprets it as a
        /// date; a value such as 20 is stored as 20 and written back as 20.
        /// </summary>
        private decimal bESTBEFOREField;
        
        /// <summary>
        /// Never null; an absent BRGEW element leaves 0, and 0 is always written out, so absence
        /// and a real zero cannot be told apart downstream.
        /// </summary>
        private decimal bRGEWField;
        
        private string bUKRSField;
        
        private string bWTTYField;
        
        /// <summary>
        /// CONFIGURABLE, CUSTOMEROWNED and TRACKED are strings, not bools; whatever flag text
        /// arrives is kept as is and no value maps to true or false in this class.
        /// </summary>
        private string cONFIGURABLEField;
        
        private string cONTAINERTYPEField;
        
        private string cUSTOMEROWNEDField;
        
        private string iPRKZField;
        
        /// <summary>
        /// Parsed with XmlConvert's invariant rules: 3.50 reads as 3.50m and writes back as 3.50
        /// because decimal keeps its scale, whereas 3,50 or an empty element throws and aborts
        /// deserialization.
        /// </summary>
        private decimal mHDRZField;
        
        /// <summary>
        /// Same element name as in ZMCT_S_PRODUCTDESCRIPTION, but no reference joins the two
        /// classes; matching a product to its descriptions means comparing this text outside them,
        /// where case or padding differences would defeat an exact comparison.
        /// </summary>
        private string pRODUCTNUMBERField;
        
        private string pRODUCTTYPEField;
        
        private string sALESUNITField;
        
        private string sPARTField;
        
        private string tRACKEDField;
        
        private string vOLEHField;
        
        /// <summary>
        /// VOLUM is a bare number linked to no string field of this class; text beyond decimal's
        /// range of about ±7.9e28 throws during parsing.
        /// </summary>
        private decimal vOLUMField;
        
        /// <summary>
        /// ZZ_FILL_PRESSURE is a string while ZZ_PRESS is a decimal, so non-numeric text here
        /// deserializes without error, whereas the same text in ZZ_PRESS would fail.
        /// </summary>
        private string zZ_FILL_PRESSUREField;
        
        private string zZ_MASEGField;
        
        private decimal zZ_PRESSField;
        
        /// <summary>
        /// Also appears in ZMCT_S_PRODUCT_GROUP; the two classes do not reference each other, so
        /// looking up a group by this value happens outside them.
        /// </summary>
        private string zZ_PRODUField;
        
        private string zZ_QUALIField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ANALYSISTYPE {
            get {
                // Returns the field reference unchanged; null means the element was absent or
                // never set.
                return this.aNALYSISTYPEField;
            }
            set {
                // No validation, trimming or change notification: the latest assignment simply
                // overwrites the previous value.
                this.aNALYSISTYPEField = value;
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
        public decimal BESTBEFORE {
            get {
                return this.bESTBEFOREField;
            }
            set {
                this.bESTBEFOREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal BRGEW {
            get {
                return this.bRGEWField;
            }
            set {
                this.bRGEWField = value;
            }
        }
        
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
        public string CONFIGURABLE {
            get {
                return this.cONFIGURABLEField;
            }
            set {
                this.cONFIGURABLEField = value;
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
        public string CUSTOMEROWNED {
            get {
                return this.cUSTOMEROWNEDField;
            }
            set {
                this.cUSTOMEROWNEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IPRKZ {
            get {
                return this.iPRKZField;
            }
            set {
                this.iPRKZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal MHDRZ {
            get {
                return this.mHDRZField;
            }
            set {
                this.mHDRZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRODUCTNUMBER {
            get {
                return this.pRODUCTNUMBERField;
            }
            set {
                this.pRODUCTNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRODUCTTYPE {
            get {
                return this.pRODUCTTYPEField;
            }
            set {
                this.pRODUCTTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SALESUNIT {
            get {
                return this.sALESUNITField;
            }
            set {
                this.sALESUNITField = value;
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
        public string TRACKED {
            get {
                return this.tRACKEDField;
            }
            set {
                this.tRACKEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VOLEH {
            get {
                return this.vOLEHField;
            }
            set {
                this.vOLEHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VOLUM {
            get {
                return this.vOLUMField;
            }
            set {
                this.vOLUMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_FILL_PRESSURE {
            get {
                return this.zZ_FILL_PRESSUREField;
            }
            set {
                this.zZ_FILL_PRESSUREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_MASEG {
            get {
                return this.zZ_MASEGField;
            }
            set {
                this.zZ_MASEGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ZZ_PRESS {
            get {
                return this.zZ_PRESSField;
            }
            set {
                // Any decimal, negative included, is accepted without a range check.
                this.zZ_PRESSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_PRODU {
            get {
                return this.zZ_PRODUField;
            }
            set {
                this.zZ_PRODUField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_QUALI {
            get {
                return this.zZ_QUALIField;
            }
            set {
                this.zZ_QUALIField = value;
            }
        }
    }
}
