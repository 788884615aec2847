/*
 * Plain data class for one record in the XML namespace urn:sap-com:document:sap:rfc:functions,
 * read and written by XmlSerializer. Each property stores and returns its private field with no
 * checks. QUANTITY is the only value-typed element and is paired with QUANTITYSpecified, which
 * decides whether it is written; every other element is a string. Dates, times and users come as
 * triplets for fill, analysis and approval, all kept as unparsed strings.
 */
using System.Xml.Serialization;

namespace Vallalor.Babel.SapWas {

    /// <summary>
    /// Same attribute set as the other record classes here: the type namespace, stepping over
    /// accessors in the debugger, and code view in design tools.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ZMCT_FILLUNTRACK {
        
        /// <summary>
        /// All string fields start as null and are omitted from the XML by XmlSerializer until a
        /// value is assigned.
        /// </summary>
        private string mANDTField;
        
        private string iNTERNALBATCHField;
        
        private string cOMPANYCODEField;
        
        private string mATNRField;
        
        private string fILLSTATIONField;
        
        /// <summary>
        /// Defaults to 0m; on its own it cannot tell an explicit zero from an unset quantity.
        /// </summary>
        private decimal qUANTITYField;
        
        /// <summary>
        /// Defaults to false, so QUANTITY is not written until this flag is set to true.
        /// </summary>
        private bool qUANTITYFieldSpecified;
        
        private string uNITField;
        
        private string bATCHNUMBERField;
        
        private string bUDATField;
        
        private string fILLDATEField;
        
        private string fILLTIMEField;
        
        private string fILLUSERField;
        
        private string aNALYSISDATEField;
        
        private string aNALYSISTIMEField;
        
        private string aNALYSISUSERField;
        
        private string aPPROVALDATEField;
        
        private string aPPROVALTIMEField;
        
        private string aPPROVALUSERField;

        /// <summary>
        /// Element names equal the property names because no ElementName is given, and Unqualified
        /// form writes them without a namespace.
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INTERNALBATCH {
            get {
                return this.iNTERNALBATCHField;
            }
            set {
                this.iNTERNALBATCHField = value;
            }
        }
        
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
        public string MATNR {
            get {
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLSTATION {
            get {
                return this.fILLSTATIONField;
            }
            set {
                this.fILLSTATIONField = value;
            }
        }
        
        /// <summary>
        /// Written only when QUANTITYSpecified is true: a quantity of 12.5 with the flag false
        /// yields no QUANTITY element; being decimal, 12.5 is held exactly without binary rounding.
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
        /// XmlIgnore keeps the flag out of the XML; XmlSerializer links it to QUANTITY by the
        /// Specified suffix, so both names must change together.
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
        /// UNIT is a separate string; nothing in this class ties it to QUANTITY or checks its
        /// value.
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
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
            }
        }
        
        /// <summary>
        /// BUDAT and the date and time properties below are plain strings, so the class neither
        /// parses nor validates their format; the XML carries exactly the text that was assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUDAT {
            get {
                return this.bUDATField;
            }
            set {
                this.bUDATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLDATE {
            get {
                return this.fILLDATEField;
            }
            set {
                this.fILLDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLTIME {
            get {
                return this.fILLTIMEField;
            }
            set {
                this.fILLTIMEField = value;
            }
        }
        
        /// <summary>
        /// The fill, analysis and approval triplets are independent: setting FILLDATE neither
        /// requires nor fills FILLTIME or FILLUSER, and any member can stay null and be omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLUSER {
            get {
                return this.fILLUSERField;
            }
            set {
                this.fILLUSERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ANALYSISDATE {
            get {
                return this.aNALYSISDATEField;
            }
            set {
                this.aNALYSISDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ANALYSISTIME {
            get {
                return this.aNALYSISTIMEField;
            }
            set {
                this.aNALYSISTIMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ANALYSISUSER {
            get {
                return this.aNALYSISUSERField;
            }
            set {
                this.aNALYSISUSERField = value;
            }
        }
        
        /// <summary>
        /// Approval fields follow the same rule as fill and analysis: three unrelated strings, each
        /// omitted while null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APPROVALDATE {
            get {
                return this.aPPROVALDATEField;
            }
            set {
                this.aPPROVALDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APPROVALTIME {
            get {
                return this.aPPROVALTIMEField;
            }
            set {
                this.aPPROVALTIMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APPROVALUSER {
            get {
                return this.aPPROVALUSERField;
            }
            set {
                this.aPPROVALUSERField = value;
            }
        }
    }
}
