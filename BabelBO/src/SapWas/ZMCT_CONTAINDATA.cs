/*
 * Carries one record of thirty-two string values and one decimal as an XmlSerializer type in the
 * urn:sap-com:document:sap:rfc:functions namespace, with unqualified child elements. Every
 * property is a plain get/set over its own private field. Nothing is validated, defaulted or
 * derived, and no property changes another, so values can be set in any order. The serializer
 * builds instances through the implicit public parameterless constructor and assigns properties
 * one by one. TIMESTAMP is the only value-type member, and only it has a Specified flag. Presence
 * of every string element depends solely on whether the string is null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_CONTAINDATA {
        
        /// <summary>
        /// These fields are touched only by their accessors. Element names come from the property
        /// names, since no ElementName is set, so renaming a property changes the XML contract
        /// while renaming a field does not.
        /// </summary>
        private string mANDTField;
        
        /// <summary>
        /// CONTAINERID has the same property name as in ZMCT_BUNDLEDATA, but the two types share no
        /// code. Matching records across them is left to callers.
        /// </summary>
        private string cONTAINERIDField;
        
        /// <summary>
        /// BARCODE and CONTAINERNUMB are stored independently. Setting one never fills or checks
        /// the other.
        /// </summary>
        private string bARCODEField;
        
        private string cONTAINERNUMBField;
        
        /// <summary>
        /// MATNR_EMPTY and MATNR_FULL are two separate strings. Neither is computed from the other,
        /// so callers must keep them consistent themselves.
        /// </summary>
        private string mATNR_EMPTYField;
        
        private string mATNR_FULLField;
        
        private string cOMPANYCODEField;
        
        private string cONTAINERTYPEField;
        
        private string cUSTOMERNUMBERField;
        
        /// <summary>
        /// STATUS is a free string, so the serializer accepts any text here. No fixed set of values
        /// is enforced on read or write.
        /// </summary>
        private string sTATUSField;
        
        private string pLANTField;
        
        private string sTORAGELOCField;
        
        private string sTOCKTYPEField;
        
        /// <summary>
        /// LABELDATE, ERDAT and AEDAT are strings, not dates. Their text round-trips exactly and is
        /// never parsed, so format checks and comparisons belong to the caller.
        /// </summary>
        private string lABELDATEField;
        
        /// <summary>
        /// LABELNUMBER, like CUSTOMERNUMBER, LOCKNUMBER and LASTMOVEMENTNR, is text rather than a
        /// number. Any leading zeros or padding in the element survive a round trip, which a
        /// numeric type would drop, and arithmetic needs explicit parsing.
        /// </summary>
        private string lABELNUMBERField;
        
        private string eRNAMField;
        
        /// <summary>
        /// ERNAM/ERTYPE/ERDAT and AENAM/AETYPE/AEDAT are plain settable strings. Nothing here
        /// updates the AE values when other properties change, so callers who want them current
        /// must assign them.
        /// </summary>
        private string eRTYPEField;
        
        private string eRDATField;
        
        private string aENAMField;
        
        private string aETYPEField;
        
        private string aEDATField;
        
        /// <summary>
        /// DELETIONFLAG is a string, not a bool. Any text is accepted and kept, and code testing it
        /// must compare strings instead of relying on true/false parsing.
        /// </summary>
        private string dELETIONFLAGField;
        
        /// <summary>
        /// The four LOCK fields are independent strings. Setting LOCKUSER does not clear, require
        /// or check LOCKUSERTYPE, LOCKTYPE or LOCKNUMBER.
        /// </summary>
        private string lOCKUSERField;
        
        private string lOCKUSERTYPEField;
        
        private string lOCKTYPEField;
        
        private string lOCKNUMBERField;
        
        /// <summary>
        /// AUFNR and POSNR are held as two unrelated strings. No rule in this type ties one to the
        /// other.
        /// </summary>
        private string aUFNRField;
        
        private string pOSNRField;
        
        /// <summary>
        /// INVENTORYMISSED, like DELETIONFLAG, is stored as text. Whatever the element contains is
        /// passed through without conversion.
        /// </summary>
        private string iNVENTORYMISSEDField;
        
        private string oRIGINCODEField;
        
        private string cUSTDEPTIDField;
        
        private string lASTMOVEMENTNRField;
        
        /// <summary>
        /// The decimal holds TIMESTAMP's digits exactly. Its text must parse as xs:decimal, or
        /// deserialization fails with an InvalidOperationException.
        /// </summary>
        private decimal tIMESTAMPField;
        
        /// <summary>
        /// This defaults to false, so a new instance omits TIMESTAMP until the flag is set,
        /// whatever value TIMESTAMP holds.
        /// </summary>
        private bool tIMESTAMPFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                // The setter stores null as given. A null string produces no element on output, so
                // clearing a property removes its element instead of writing an empty one.
                this.mANDTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE {
            get {
                return this.bARCODEField;
            }
            set {
                this.bARCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERNUMB {
            get {
                return this.cONTAINERNUMBField;
            }
            set {
                this.cONTAINERNUMBField = value;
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
        public string MATNR_FULL {
            get {
                return this.mATNR_FULLField;
            }
            set {
                this.mATNR_FULLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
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
        public string CUSTOMERNUMBER {
            get {
                return this.cUSTOMERNUMBERField;
            }
            set {
                this.cUSTOMERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PLANT {
            get {
                return this.pLANTField;
            }
            set {
                this.pLANTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STORAGELOC {
            get {
                return this.sTORAGELOCField;
            }
            set {
                this.sTORAGELOCField = value;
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
        public string LABELDATE {
            get {
                return this.lABELDATEField;
            }
            set {
                this.lABELDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LABELNUMBER {
            get {
                return this.lABELNUMBERField;
            }
            set {
                this.lABELNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ERNAM {
            get {
                return this.eRNAMField;
            }
            set {
                this.eRNAMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ERTYPE {
            get {
                return this.eRTYPEField;
            }
            set {
                this.eRTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ERDAT {
            get {
                return this.eRDATField;
            }
            set {
                this.eRDATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AENAM {
            get {
                return this.aENAMField;
            }
            set {
                this.aENAMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AETYPE {
            get {
                return this.aETYPEField;
            }
            set {
                this.aETYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AEDAT {
            get {
                return this.aEDATField;
            }
            set {
                this.aEDATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELETIONFLAG {
            get {
                return this.dELETIONFLAGField;
            }
            set {
                this.dELETIONFLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCKUSER {
            get {
                return this.lOCKUSERField;
            }
            set {
                this.lOCKUSERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCKUSERTYPE {
            get {
                return this.lOCKUSERTYPEField;
            }
            set {
                this.lOCKUSERTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCKTYPE {
            get {
                return this.lOCKTYPEField;
            }
            set {
                this.lOCKTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCKNUMBER {
            get {
                return this.lOCKNUMBERField;
            }
            set {
                this.lOCKNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AUFNR {
            get {
                return this.aUFNRField;
            }
            set {
                this.aUFNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string POSNR {
            get {
                return this.pOSNRField;
            }
            set {
                this.pOSNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVENTORYMISSED {
            get {
                return this.iNVENTORYMISSEDField;
            }
            set {
                this.iNVENTORYMISSEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORIGINCODE {
            get {
                return this.oRIGINCODEField;
            }
            set {
                this.oRIGINCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CUSTDEPTID {
            get {
                return this.cUSTDEPTIDField;
            }
            set {
                this.cUSTDEPTIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTMOVEMENTNR {
            get {
                return this.lASTMOVEMENTNRField;
            }
            set {
                this.lASTMOVEMENTNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                // Setting TIMESTAMP does not set TIMESTAMPSpecified. For example, TIMESTAMP = 7
                // with the flag still false writes no element, and reading the XML back yields 0.
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TIMESTAMPSpecified {
            // XmlIgnore keeps this flag out of the XML. The serializer pairs it with TIMESTAMP by
            // name and sets it to true when it reads a TIMESTAMP element.
            get {
                return this.tIMESTAMPFieldSpecified;
            }
            set {
                this.tIMESTAMPFieldSpecified = value;
            }
        }
    }
}
