/*
 * Holds one shipment record in the urn:sap-com:document:sap:rfc:functions namespace: twelve
 * strings and four decimals that XmlSerializer maps to unqualified elements named after the
 * properties. Dates and times are held as raw strings, so no parsing, time zone handling or
 * ordering check happens here, and start and end values are never compared. The accessors only
 * read and write their backing fields, so the object keeps whatever the XML or caller supplied and
 * needs no call order.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_SHIPMENT {
        
        /// <summary>
        /// Kept as text, so 0000012345 round-trips with its leading zeros; the class neither
        /// requires this value nor checks its format.
        /// </summary>
        private string sHIPMENT_NUMBERField;
        
        private string cOMPANYCODEField;
        
        /// <summary>
        /// DISTANCE is parsed with invariant rules: 120.5 reads as 120.5m, while 120,5 or an empty
        /// element aborts deserialization with an exception.
        /// </summary>
        private decimal dISTANCEField;
        
        /// <summary>
        /// DISTANCE_UNIT is not tied to DISTANCE in code; changing one never adjusts the other, so
        /// any unit conversion is up to the caller.
        /// </summary>
        private string dISTANCE_UNITField;
        
        /// <summary>
        /// DURATION is never null and is always written; when the element is missing it stays 0,
        /// indistinguishable from an actual zero.
        /// </summary>
        private decimal dURATIONField;
        
        /// <summary>
        /// END_DATE is a string, so malformed text deserializes without error and nothing checks
        /// that it falls after START_DATE.
        /// </summary>
        private string eND_DATEField;
        
        private string eND_PLANTField;
        
        private string eND_TIMEField;
        
        private string pLANNING_POINTField;
        
        /// <summary>
        /// REST_PERIOD accepts any decimal, negative included; text past decimal's range of about
        /// ±7.9e28 throws while parsing.
        /// </summary>
        private decimal rEST_PERIODField;
        
        private string sTART_DATEField;
        
        private decimal sTART_MILEAGEField;
        
        private string sTART_TIMEField;
        
        /// <summary>
        /// STATUS is stored verbatim with no list of allowed values, so any text, known or not,
        /// round-trips.
        /// </summary>
        private string sTATUSField;
        
        /// <summary>
        /// UPDATEFLAG is a string, not a bool or enum, so the class assigns no meaning to its
        /// content, and null simply omits the element.
        /// </summary>
        private string uPDATEFLAGField;
        
        private string vEHICLEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SHIPMENT_NUMBER {
            get {
                return this.sHIPMENT_NUMBERField;
            }
            set {
                this.sHIPMENT_NUMBERField = value;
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
        public decimal DISTANCE {
            get {
                return this.dISTANCEField;
            }
            set {
                this.dISTANCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DISTANCE_UNIT {
            get {
                return this.dISTANCE_UNITField;
            }
            set {
                this.dISTANCE_UNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal DURATION {
            get {
                return this.dURATIONField;
            }
            set {
                this.dURATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string END_DATE {
            get {
                return this.eND_DATEField;
            }
            set {
                this.eND_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string END_PLANT {
            get {
                return this.eND_PLANTField;
            }
            set {
                this.eND_PLANTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string END_TIME {
            get {
                return this.eND_TIMEField;
            }
            set {
                this.eND_TIMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PLANNING_POINT {
            get {
                return this.pLANNING_POINTField;
            }
            set {
                this.pLANNING_POINTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal REST_PERIOD {
            get {
                return this.rEST_PERIODField;
            }
            set {
                this.rEST_PERIODField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string START_DATE {
            get {
                return this.sTART_DATEField;
            }
            set {
                this.sTART_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal START_MILEAGE {
            get {
                return this.sTART_MILEAGEField;
            }
            set {
                this.sTART_MILEAGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string START_TIME {
            get {
                return this.sTART_TIMEField;
            }
            set {
                this.sTART_TIMEField = value;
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
        public string VEHICLE {
            get {
                return this.vEHICLEField;
            }
            set {
                // Overwrites the previous VEHICLE text with no validation or change notification.
                this.vEHICLEField = value;
            }
        }
    }
}
