/*
 * Defines three plain data classes that XmlSerializer maps to and from elements in the SAP RFC
 * functions XML namespace: one row of automatic servicing settings, one row of pallet data and one
 * row of cylinder data. Each class only stores values: every public property reads or writes one
 * private backing field, with no checks, conversion or side effects. Text values travel as strings
 * exactly as received, and that includes every field named as a date. Decimal and int values are
 * each paired with a bool ...Specified flag, which tells the serializer whether the element is
 * present. The classes neither reference each other nor share state, so instances can be filled in
 * any order.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Places the XML type in the RFC functions namespace URN. Each property's Unqualified form
    /// keeps the child elements out of that namespace. Changing the URN or either attribute changes
    /// what the serializer writes and what it expects to read.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ZMCT_AUTOSERVICE {
        
        /// <summary>
        /// Backing field for MANDT. The same element comes first in all three classes here, and
        /// none of them fills or checks it, so callers must set it themselves.
        /// </summary>
        private string mANDTField;
        
        private string cOMPANYCODEField;
        
        private string mATNR_SERVICEField;
        
        private string mOVETYPE_ACTIONField;
        
        private string cONTAINERTYPEField;
        
        private string cONTAINERSTATUSField;
        
        private string mATNR_CONTROLField;
        
        private string mOVETYPE_CONTROLField;
        
        /// <summary>
        /// The flag fields are plain strings, so the serializer accepts any text here, including an
        /// empty string. No conversion to bool takes place, and callers must compare the raw text.
        /// </summary>
        private string pRESENT_FLAGField;
        
        private string iTEM_FLAGField;
        
        private string oFFLINE_FLAGField;
        
        private string dELIVERY_TYPEField;
        
        private string pRIORITYField;
        
        /// <summary>
        /// As a decimal it starts at 0 on a new instance. A stored zero looks the same as an unset
        /// value unless qUANTITYFieldSpecified is checked too.
        /// </summary>
        private decimal qUANTITYField;
        
        /// <summary>
        /// Presence flag for qUANTITYField. It is false on a new instance, and the serializer sets
        /// it to true when it reads a QUANTITY element.
        /// </summary>
        private bool qUANTITYFieldSpecified;
        
        private string uNITField;
        
        private string aDD_FLAGField;
        
        private string iTEM_QTY_FLAGField;
        
        /// <summary>
        /// With the Unqualified form the MANDT element carries no namespace. A null value omits the
        /// element when writing, while an empty string writes an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        /// <summary>
        /// Like every string property here, the setter stores the reference unchanged. No trimming,
        /// padding or length limit is applied, so any length rule on the receiving side must be
        /// kept by the caller.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_SERVICE {
            get {
                return this.mATNR_SERVICEField;
            }
            set {
                this.mATNR_SERVICEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVETYPE_ACTION {
            get {
                return this.mOVETYPE_ACTIONField;
            }
            set {
                this.mOVETYPE_ACTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERTYPE {
            get {
                return this.cONTAINERTYPEField;
            }
            set {
                this.cONTAINERTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERSTATUS {
            get {
                return this.cONTAINERSTATUSField;
            }
            set {
                this.cONTAINERSTATUSField = value;
            }
        }
        
        /// <summary>
        /// MATNR_CONTROL and MOVETYPE_CONTROL are strings handled just like MATNR_SERVICE and
        /// MOVETYPE_ACTION. The class keeps no link between the two pairs, so each must be filled
        /// on its own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_CONTROL {
            get {
                return this.mATNR_CONTROLField;
            }
            set {
                this.mATNR_CONTROLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVETYPE_CONTROL {
            get {
                return this.mOVETYPE_CONTROLField;
            }
            set {
                this.mOVETYPE_CONTROLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRESENT_FLAG {
            get {
                return this.pRESENT_FLAGField;
            }
            set {
                this.pRESENT_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_FLAG {
            get {
                return this.iTEM_FLAGField;
            }
            set {
                this.iTEM_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OFFLINE_FLAG {
            get {
                return this.oFFLINE_FLAGField;
            }
            set {
                this.oFFLINE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_TYPE {
            get {
                return this.dELIVERY_TYPEField;
            }
            set {
                this.dELIVERY_TYPEField = value;
            }
        }
        
        /// <summary>
        /// PRIORITY is text, not a number, so an ordinal string comparison puts "10" before "9".
        /// Convert it before ordering by it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRIORITY {
            get {
                return this.pRIORITYField;
            }
            set {
                this.pRIORITYField = value;
            }
        }
        
        /// <summary>
        /// Read as an xs:decimal with culture-invariant parsing: element text 12.5 gives 12.5m,
        /// while 12,5 makes deserialization fail. When writing, the value appears only if
        /// QUANTITYSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                this.qUANTITYField = value;
            }
        }
        
        /// <summary>
        /// Kept out of the XML itself; the serializer finds it by the name QUANTITY plus Specified.
        /// Example: QUANTITY = 3 with this left false writes no QUANTITY element, so set both
        /// together.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITYSpecified {
            get {
                return this.qUANTITYFieldSpecified;
            }
            set {
                this.qUANTITYFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// UNIT is a separate string with no link to QUANTITY. Nothing here keeps them consistent,
        /// so a quantity can go out with a null or empty unit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UNIT {
            get {
                return this.uNITField;
            }
            set {
                this.uNITField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ADD_FLAG {
            get {
                return this.aDD_FLAGField;
            }
            set {
                this.aDD_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_QTY_FLAG {
            get {
                return this.iTEM_QTY_FLAGField;
            }
            set {
                this.iTEM_QTY_FLAGField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ZMCT_PALLETDATA {
        
        private string mANDTField;
        
        /// <summary>
        /// Uses the same element name as the CONTAINERID in ZMCT_CYLINDDATA, but nothing in these
        /// classes relates a pallet instance to any cylinder instance.
        /// </summary>
        private string cONTAINERIDField;
        
        /// <summary>
        /// Stored as a string even though it holds a count, so there is no numeric check. "12"
        /// stays "12", and non-numeric text is accepted and sent unchanged.
        /// </summary>
        private string mAXCYLQTYField;
        
        /// <summary>
        /// Decimal timestamp carried exactly as parsed. It is never turned into a DateTime here, so
        /// any date arithmetic needs a separate conversion.
        /// </summary>
        private decimal tIMESTAMPField;
        
        private bool tIMESTAMPFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MAXCYLQTY {
            get {
                return this.mAXCYLQTYField;
            }
            set {
                this.mAXCYLQTYField = value;
            }
        }
        
        /// <summary>
        /// When TIMESTAMPSpecified is false the element is left out. A reader therefore cannot tell
        /// a zero timestamp from an absent one by TIMESTAMP alone.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <summary>
        /// Must be set to true along with TIMESTAMP before serializing. The serializer sets it to
        /// true when it reads a TIMESTAMP element and leaves it false otherwise.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TIMESTAMPSpecified {
            get {
                return this.tIMESTAMPFieldSpecified;
            }
            set {
                this.tIMESTAMPFieldSpecified = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ZMCT_CYLINDDATA {
        
        private string mANDTField;
        
        private string cONTAINERIDField;
        
        private string mANUFACTURERIDField;
        
        private string mANUFCYLNUMBERField;
        
        private string rEMARKSField;
        
        private string bATCHNUMBERField;
        
        private string cLAIMLABELField;
        
        private string iMPSLOPEField;
        
        private string iMPSLOPEPOSField;
        
        /// <summary>
        /// Every date-named field from here through lASTCERTDATEField is a string. The serializer
        /// stores whatever text arrives, with no date parsing, validation or time zone handling, so
        /// an impossible date passes through unchanged.
        /// </summary>
        private string iNITIALIMPDATEField;
        
        private string nEXTIMPDATEField;
        
        private string lASTIMPDATEField;
        
        private string pREVIMPDATEField;
        
        private string mANUFDATEField;
        
        private string lASTCHECKDATEField;
        
        private string iNITIALACETDATEField;
        
        private string sALEDATEField;
        
        private string bESTBEFOREDATEField;
        
        private string iNITIALCERTDATEField;
        
        private string lASTCERTDATEField;
        
        /// <summary>
        /// Kept as text. NEXTIMPDATE is not derived from this interval or from any earlier date in
        /// the class, so callers must keep these values consistent themselves.
        /// </summary>
        private string tESTINTERVALField;
        
        private string sTAMPEDFORField;
        
        private string tEXTONCYLField;
        
        private string cERTIFTYPEField;
        
        private string cERTIFNUMBERField;
        
        /// <summary>
        /// Each decimal from here through tHICKNESSField has a bool partner right after it. The
        /// decimal alone defaults to 0, so only the partner can tell a real zero from a missing
        /// value.
        /// </summary>
        private decimal tESTPRESSUREField;
        
        private bool tESTPRESSUREFieldSpecified;
        
        private decimal wORKINGPRESSUREField;
        
        private bool wORKINGPRESSUREFieldSpecified;
        
        private decimal aCTUALTAREField;
        
        private bool aCTUALTAREFieldSpecified;
        
        private decimal cOMPLETETAREField;
        
        private bool cOMPLETETAREFieldSpecified;
        
        private decimal oRIGINALTAREField;
        
        private bool oRIGINALTAREFieldSpecified;
        
        /// <summary>
        /// Two separate water capacity values, WATERCAPATH and WATERCAPA, each with its own flag;
        /// setting one never sets the other.
        /// </summary>
        private decimal wATERCAPATHField;
        
        private bool wATERCAPATHFieldSpecified;
        
        private decimal wATERCAPAField;
        
        private bool wATERCAPAFieldSpecified;
        
        /// <summary>
        /// The volume unit is a string that sits beside the two water capacity decimals, and
        /// nothing ties it to either of them.
        /// </summary>
        private string wATERVOLUNITField;
        
        private decimal wEIGHTField;
        
        private bool wEIGHTFieldSpecified;
        
        /// <summary>
        /// A string that follows the weight decimal; nothing here checks it against wEIGHTField.
        /// </summary>
        private string gEWEIField;
        
        /// <summary>
        /// hEIGHTField is a string, while the diameter and thickness next to it are decimals.
        /// Height text is therefore never parsed and has no presence flag, and a null value simply
        /// omits the element.
        /// </summary>
        private string hEIGHTField;
        
        private decimal dIAMETERField;
        
        private bool dIAMETERFieldSpecified;
        
        private decimal tHICKNESSField;
        
        private bool tHICKNESSFieldSpecified;
        
        private string cYLMATField;
        
        private string bASEPLATEField;
        
        private string oGIVESField;
        
        private string cOLERETTEField;
        
        private string rEGULATIONField;
        
        private string fRAMESUPPLIERField;
        
        private string mANUFBATCHField;
        
        private string pOROUSMASSAField;
        
        private string tESTLOCATIONIDField;
        
        private string pRCTRField;
        
        private string vALVESERNUMBERField;
        
        private string tOXICField;
        
        private string bUNDLEDField;
        
        /// <summary>
        /// An int rather than a decimal, so the element text must parse as a 32-bit integer. Text
        /// such as 3.0, or any value above 2147483647, makes deserialization fail.
        /// </summary>
        private int fILLCOUNTERField;
        
        private bool fILLCOUNTERFieldSpecified;
        
        /// <summary>
        /// Decimal timestamp with a presence flag, handled the same way as the one in
        /// ZMCT_PALLETDATA.
        /// </summary>
        private decimal tIMESTAMPField;
        
        private bool tIMESTAMPFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFACTURERID {
            get {
                return this.mANUFACTURERIDField;
            }
            set {
                this.mANUFACTURERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFCYLNUMBER {
            get {
                return this.mANUFCYLNUMBERField;
            }
            set {
                this.mANUFCYLNUMBERField = value;
            }
        }
        
        /// <summary>
        /// Free text. The serializer escapes characters such as &lt; and &amp; when writing and
        /// restores them when reading, so the stored text comes back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REMARKS {
            get {
                return this.rEMARKSField;
            }
            set {
                this.rEMARKSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CLAIMLABEL {
            get {
                return this.cLAIMLABELField;
            }
            set {
                this.cLAIMLABELField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IMPSLOPE {
            get {
                return this.iMPSLOPEField;
            }
            set {
                this.iMPSLOPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IMPSLOPEPOS {
            get {
                return this.iMPSLOPEPOSField;
            }
            set {
                this.iMPSLOPEPOSField = value;
            }
        }
        
        /// <summary>
        /// Like every date property in this class, the getter returns the stored text as it is.
        /// After deserialization it stays null if the element was absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INITIALIMPDATE {
            get {
                return this.iNITIALIMPDATEField;
            }
            set {
                this.iNITIALIMPDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NEXTIMPDATE {
            get {
                return this.nEXTIMPDATEField;
            }
            set {
                this.nEXTIMPDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTIMPDATE {
            get {
                return this.lASTIMPDATEField;
            }
            set {
                this.lASTIMPDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PREVIMPDATE {
            get {
                return this.pREVIMPDATEField;
            }
            set {
                this.pREVIMPDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFDATE {
            get {
                return this.mANUFDATEField;
            }
            set {
                this.mANUFDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTCHECKDATE {
            get {
                return this.lASTCHECKDATEField;
            }
            set {
                this.lASTCHECKDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INITIALACETDATE {
            get {
                return this.iNITIALACETDATEField;
            }
            set {
                this.iNITIALACETDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SALEDATE {
            get {
                return this.sALEDATEField;
            }
            set {
                this.sALEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFOREDATE {
            get {
                return this.bESTBEFOREDATEField;
            }
            set {
                this.bESTBEFOREDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INITIALCERTDATE {
            get {
                return this.iNITIALCERTDATEField;
            }
            set {
                this.iNITIALCERTDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTCERTDATE {
            get {
                return this.lASTCERTDATEField;
            }
            set {
                this.lASTCERTDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TESTINTERVAL {
            get {
                return this.tESTINTERVALField;
            }
            set {
                this.tESTINTERVALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STAMPEDFOR {
            get {
                return this.sTAMPEDFORField;
            }
            set {
                this.sTAMPEDFORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXTONCYL {
            get {
                return this.tEXTONCYLField;
            }
            set {
                this.tEXTONCYLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CERTIFTYPE {
            get {
                return this.cERTIFTYPEField;
            }
            set {
                this.cERTIFTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CERTIFNUMBER {
            get {
                return this.cERTIFNUMBERField;
            }
            set {
                this.cERTIFNUMBERField = value;
            }
        }
        
        /// <summary>
        /// Parsed with culture-invariant decimal rules, and written only when TESTPRESSURESpecified
        /// is true. Example: TESTPRESSURE = 300 with the flag left false writes no TESTPRESSURE
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TESTPRESSURE {
            get {
                return this.tESTPRESSUREField;
            }
            set {
                this.tESTPRESSUREField = value;
            }
        }
        
        /// <summary>
        /// Flag for TESTPRESSURE, matched by name. Renaming either property breaks the pairing, and
        /// the decimal would then be written on every call.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TESTPRESSURESpecified {
            get {
                return this.tESTPRESSUREFieldSpecified;
            }
            set {
                this.tESTPRESSUREFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Independent of TESTPRESSURE; no ordering or range between the two pressures is kept
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WORKINGPRESSURE {
            get {
                return this.wORKINGPRESSUREField;
            }
            set {
                this.wORKINGPRESSUREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORKINGPRESSURESpecified {
            get {
                return this.wORKINGPRESSUREFieldSpecified;
            }
            set {
                this.wORKINGPRESSUREFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// ACTUALTARE, COMPLETETARE and ORIGINALTARE are independent decimals with separate flags,
        /// and none is computed from the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ACTUALTARE {
            get {
                return this.aCTUALTAREField;
            }
            set {
                this.aCTUALTAREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUALTARESpecified {
            get {
                return this.aCTUALTAREFieldSpecified;
            }
            set {
                this.aCTUALTAREFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal COMPLETETARE {
            get {
                return this.cOMPLETETAREField;
            }
            set {
                this.cOMPLETETAREField = value;
            }
        }
        
        /// <summary>
        /// Flag for COMPLETETARE. It must be set on its own even when ACTUALTARESpecified is
        /// already true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMPLETETARESpecified {
            get {
                return this.cOMPLETETAREFieldSpecified;
            }
            set {
                this.cOMPLETETAREFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ORIGINALTARE {
            get {
                return this.oRIGINALTAREField;
            }
            set {
                this.oRIGINALTAREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORIGINALTARESpecified {
            get {
                return this.oRIGINALTAREFieldSpecified;
            }
            set {
                this.oRIGINALTAREFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WATERCAPATH {
            get {
                return this.wATERCAPATHField;
            }
            set {
                this.wATERCAPATHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WATERCAPATHSpecified {
            get {
                return this.wATERCAPATHFieldSpecified;
            }
            set {
                this.wATERCAPATHFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WATERCAPA {
            get {
                return this.wATERCAPAField;
            }
            set {
                this.wATERCAPAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WATERCAPASpecified {
            get {
                return this.wATERCAPAFieldSpecified;
            }
            set {
                this.wATERCAPAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WATERVOLUNIT {
            get {
                return this.wATERVOLUNITField;
            }
            set {
                this.wATERVOLUNITField = value;
            }
        }
        
        /// <summary>
        /// Written only when WEIGHTSpecified is true. GEWEI is a separate string element that is
        /// written whenever it is non-null, even if the weight itself is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WEIGHT {
            get {
                return this.wEIGHTField;
            }
            set {
                this.wEIGHTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEIGHTSpecified {
            get {
                return this.wEIGHTFieldSpecified;
            }
            set {
                this.wEIGHTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GEWEI {
            get {
                return this.gEWEIField;
            }
            set {
                this.gEWEIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HEIGHT {
            get {
                return this.hEIGHTField;
            }
            set {
                this.hEIGHTField = value;
            }
        }
        
        /// <summary>
        /// DIAMETER and THICKNESS each need their own Specified flag. Setting a value such as 229.5
        /// without the flag leaves the element out of the written XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal DIAMETER {
            get {
                return this.dIAMETERField;
            }
            set {
                this.dIAMETERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DIAMETERSpecified {
            get {
                return this.dIAMETERFieldSpecified;
            }
            set {
                this.dIAMETERFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal THICKNESS {
            get {
                return this.tHICKNESSField;
            }
            set {
                this.tHICKNESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool THICKNESSSpecified {
            get {
                return this.tHICKNESSFieldSpecified;
            }
            set {
                this.tHICKNESSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CYLMAT {
            get {
                return this.cYLMATField;
            }
            set {
                this.cYLMATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BASEPLATE {
            get {
                return this.bASEPLATEField;
            }
            set {
                this.bASEPLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OGIVES {
            get {
                return this.oGIVESField;
            }
            set {
                this.oGIVESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COLERETTE {
            get {
                return this.cOLERETTEField;
            }
            set {
                this.cOLERETTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REGULATION {
            get {
                return this.rEGULATIONField;
            }
            set {
                this.rEGULATIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FRAMESUPPLIER {
            get {
                return this.fRAMESUPPLIERField;
            }
            set {
                this.fRAMESUPPLIERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFBATCH {
            get {
                return this.mANUFBATCHField;
            }
            set {
                this.mANUFBATCHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string POROUSMASSA {
            get {
                return this.pOROUSMASSAField;
            }
            set {
                this.pOROUSMASSAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TESTLOCATIONID {
            get {
                return this.tESTLOCATIONIDField;
            }
            set {
                this.tESTLOCATIONIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRCTR {
            get {
                return this.pRCTRField;
            }
            set {
                this.pRCTRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VALVESERNUMBER {
            get {
                return this.vALVESERNUMBERField;
            }
            set {
                this.vALVESERNUMBERField = value;
            }
        }
        
        /// <summary>
        /// TOXIC and BUNDLED are flag-like values kept as text, so any string is accepted,
        /// including an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TOXIC {
            get {
                return this.tOXICField;
            }
            set {
                this.tOXICField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUNDLED {
            get {
                return this.bUNDLEDField;
            }
            set {
                this.bUNDLEDField = value;
            }
        }
        
        /// <summary>
        /// Starts at 0 on a new instance. It is written only when FILLCOUNTERSpecified is true, so
        /// a counter that should be sent as 0 still needs the flag set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FILLCOUNTER {
            get {
                return this.fILLCOUNTERField;
            }
            set {
                this.fILLCOUNTERField = value;
            }
        }
        
        /// <summary>
        /// Set to true by the serializer when a FILLCOUNTER element is read. If it is false after
        /// reading, FILLCOUNTER holds the default 0, not a received value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FILLCOUNTERSpecified {
            get {
                return this.fILLCOUNTERFieldSpecified;
            }
            set {
                this.fILLCOUNTERFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Same handling as the pallet TIMESTAMP: a decimal passed along without conversion and
        /// written only with its flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <summary>
        /// Last member of the class. Like every flag here it is excluded from the XML and only
        /// controls whether TIMESTAMP is written or was read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TIMESTAMPSpecified {
            get {
                return this.tIMESTAMPFieldSpecified;
            }
            set {
                this.tIMESTAMPFieldSpecified = value;
            }
        }
    }
}
