/*
 * Holds one record of forty-five values as a plain XML-serializable carrier in the
 * "urn:sap-com:document:sap:rfc:functions" type namespace. AMOUNT is a decimal and the other
 * forty-four values are strings. Each public property reads and writes only its own private field,
 * without validation, conversion or links to other properties, so the class keeps no invariants of
 * its own. Fields and properties are declared in alphabetical order of their names.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_MOVEMENT {
        
        /// <summary>
        /// No XmlElement attribute gives an Order, so the element sequence in the output comes from
        /// the member order. Inserting or moving a property can therefore change where its element
        /// appears in the XML.
        /// </summary>
        private string aGGREGATIONIDField;
        
        /// <summary>
        /// AMOUNT is the only value type here. It defaults to 0 and is always written, so 3.000m is
        /// emitted as "3.000" in invariant culture. A missing element reads back as 0, and
        /// non-numeric text makes deserialization throw.
        /// </summary>
        private decimal aMOUNTField;
        
        private string aNALYSENUMBERField;
        
        /// <summary>
        /// The barcode is stored as given, with no length, character or checksum test.
        /// </summary>
        private string bARCODEField;
        
        /// <summary>
        /// BATCHNUMBER and INTERNALBATCH are separate strings. Neither is derived from the other,
        /// so setting one leaves the other as it was.
        /// </summary>
        private string bATCHNUMBERField;
        
        private string cLAIMLABELField;
        
        private string cOMPANYCODEField;
        
        /// <summary>
        /// String fields start as null and are left out of the XML while null. An empty string is
        /// written as an empty element and read back as "", so null and "" stay distinguishable
        /// across a round trip.
        /// </summary>
        private string cONTAINERIDField;
        
        /// <summary>
        /// CONTENTMATNR, MATNR, MATNR_EMPTY and MATNR_FULL are four independent strings. Setting
        /// any one of them fills in none of the others.
        /// </summary>
        private string cONTENTMATNRField;
        
        private string cORRECTIONTYPEField;
        
        private string cUSTDEPTIDField;
        
        private string cUSTOMERNUMBERField;
        
        private string dELIVEREDTOField;
        
        /// <summary>
        /// DELIVERYDATE, MOVEMENTDATE and MOVEMENTTIME are raw text. No parsing happens here, so
        /// any combining of date and time, or format check, falls to the code that reads them.
        /// </summary>
        private string dELIVERYDATEField;
        
        /// <summary>
        /// DELIVERYITEM and DELIVERYNUMBER are held apart. The class accepts an item with no
        /// number, and the reverse. The same holds for the INVENTORY, ORDER and SEP pairs.
        /// </summary>
        private string dELIVERYITEMField;
        
        private string dELIVERYNUMBERField;
        
        /// <summary>
        /// ENDPLANT and STARTPLANT are unrelated fields. They may be equal, differ, or both stay
        /// null.
        /// </summary>
        private string eNDPLANTField;
        
        private string fILLSTATIONField;
        
        private string iNTERNALBATCHField;
        
        private string iNVENTORYITEMField;
        
        private string iNVENTORYNUMBERField;
        
        /// <summary>
        /// MANDT has the same element name as the property on ZMCT_ICEBINDATA, but the two classes
        /// share no state.
        /// </summary>
        private string mANDTField;
        
        private string mATDOCNUMBERField;
        
        private string mATNRField;
        
        private string mATNR_EMPTYField;
        
        private string mATNR_FULLField;
        
        private string mOVEMENTDATEField;
        
        private string mOVEMENTNUMBERField;
        
        /// <summary>
        /// MOVEMENTSTATUS and STATUS are distinct elements. Writing one leaves the other untouched,
        /// so a caller that relies on both must set both.
        /// </summary>
        private string mOVEMENTSTATUSField;
        
        private string mOVEMENTTIMEField;
        
        private string mOVEMENTTYPEField;
        
        /// <summary>
        /// MOVEMENTUSER and MOVEMENTUSERTYPE are separate strings, and no pairing between them is
        /// checked.
        /// </summary>
        private string mOVEMENTUSERField;
        
        private string mOVEMENTUSERTYPEField;
        
        private string oRDERITEMField;
        
        private string oRDERNUMBERField;
        
        private string oRDERREASONField;
        
        private string sEPITEMField;
        
        private string sEPPROCESSField;
        
        private string sTARTPLANTField;
        
        private string sTATUSField;
        
        private string sTOCKTYPEField;
        
        private string sTORAGELOCATIONField;
        
        private string tOURNUMBERField;
        
        private string uNITField;
        
        /// <summary>
        /// VENDORNUMBER and CUSTOMERNUMBER are both present and independent. A record may carry
        /// either, both or neither.
        /// </summary>
        private string vENDORNUMBERField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AGGREGATIONID {
            // The class is marked DebuggerStepThrough, so the debugger steps over these accessors
            // rather than into them. A breakpoint placed here is skipped while stepping.
            get {
                return this.aGGREGATIONIDField;
            }
            set {
                // Each setter accepts null, empty and any length alike. Any rule about required or
                // sized values must be enforced by the caller.
                this.aGGREGATIONIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT {
            // The getter returns a copy of the decimal, so changing the returned value does not
            // alter the record.
            get {
                return this.aMOUNTField;
            }
            set {
                this.aMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ANALYSENUMBER {
            get {
                return this.aNALYSENUMBERField;
            }
            set {
                this.aNALYSENUMBERField = value;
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
        public string CLAIMLABEL {
            get {
                return this.cLAIMLABELField;
            }
            set {
                this.cLAIMLABELField = value;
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
        public string CONTENTMATNR {
            get {
                return this.cONTENTMATNRField;
            }
            set {
                this.cONTENTMATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CORRECTIONTYPE {
            // CORRECTIONTYPE is free text. No set of allowed values is defined or checked here.
            get {
                return this.cORRECTIONTYPEField;
            }
            set {
                this.cORRECTIONTYPEField = value;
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
        public string DELIVEREDTO {
            get {
                return this.dELIVEREDTOField;
            }
            set {
                this.dELIVEREDTOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERYDATE {
            get {
                return this.dELIVERYDATEField;
            }
            set {
                this.dELIVERYDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERYITEM {
            get {
                return this.dELIVERYITEMField;
            }
            set {
                this.dELIVERYITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERYNUMBER {
            get {
                return this.dELIVERYNUMBERField;
            }
            set {
                this.dELIVERYNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ENDPLANT {
            get {
                return this.eNDPLANTField;
            }
            set {
                this.eNDPLANTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLSTATION {
            // FILLSTATION is stored unchanged, and nothing links it to a plant or storage location
            // field.
            get {
                return this.fILLSTATIONField;
            }
            set {
                this.fILLSTATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INTERNALBATCH {
            get {
                return this.iNTERNALBATCHField;
            }
            set {
                this.iNTERNALBATCHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVENTORYITEM {
            get {
                return this.iNVENTORYITEMField;
            }
            set {
                this.iNVENTORYITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVENTORYNUMBER {
            get {
                return this.iNVENTORYNUMBERField;
            }
            set {
                this.iNVENTORYNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATDOCNUMBER {
            // MATDOCNUMBER is held as a string, so any leading characters or zeros supplied
            // survive a round trip unchanged.
            get {
                return this.mATDOCNUMBERField;
            }
            set {
                this.mATDOCNUMBERField = value;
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
        public string MOVEMENTDATE {
            get {
                return this.mOVEMENTDATEField;
            }
            set {
                this.mOVEMENTDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVEMENTNUMBER {
            // MOVEMENTNUMBER is not generated or made unique here. Two records may carry the same
            // number, or none.
            get {
                return this.mOVEMENTNUMBERField;
            }
            set {
                this.mOVEMENTNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVEMENTSTATUS {
            get {
                return this.mOVEMENTSTATUSField;
            }
            set {
                this.mOVEMENTSTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVEMENTTIME {
            get {
                return this.mOVEMENTTIMEField;
            }
            set {
                this.mOVEMENTTIMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVEMENTTYPE {
            get {
                return this.mOVEMENTTYPEField;
            }
            set {
                this.mOVEMENTTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVEMENTUSER {
            get {
                return this.mOVEMENTUSERField;
            }
            set {
                this.mOVEMENTUSERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVEMENTUSERTYPE {
            get {
                return this.mOVEMENTUSERTYPEField;
            }
            set {
                this.mOVEMENTUSERTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDERITEM {
            get {
                return this.oRDERITEMField;
            }
            set {
                this.oRDERITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDERNUMBER {
            get {
                return this.oRDERNUMBERField;
            }
            set {
                this.oRDERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDERREASON {
            // ORDERREASON is independent of ORDERNUMBER and ORDERITEM, and it may be set while
            // they stay null.
            get {
                return this.oRDERREASONField;
            }
            set {
                this.oRDERREASONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SEPITEM {
            get {
                return this.sEPITEMField;
            }
            set {
                this.sEPITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SEPPROCESS {
            get {
                return this.sEPPROCESSField;
            }
            set {
                this.sEPPROCESSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STARTPLANT {
            get {
                return this.sTARTPLANTField;
            }
            set {
                this.sTARTPLANTField = value;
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
        public string STORAGELOCATION {
            // STORAGELOCATION is a plain string with no check against COMPANYCODE or either plant
            // field.
            get {
                return this.sTORAGELOCATIONField;
            }
            set {
                this.sTORAGELOCATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TOURNUMBER {
            get {
                return this.tOURNUMBERField;
            }
            set {
                this.tOURNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UNIT {
            // UNIT is stored apart from AMOUNT, so changing the amount leaves the unit as it was
            // and the caller must keep them consistent.
            get {
                return this.uNITField;
            }
            set {
                this.uNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VENDORNUMBER {
            get {
                return this.vENDORNUMBERField;
            }
            // The last setter follows the same pass-through pattern as all the others, storing the
            // reference as given.
            set {
                this.vENDORNUMBERField = value;
            }
        }
    }
}
