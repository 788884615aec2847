/*
 * Holds one record of seventeen string values that XmlSerializer reads from and writes to XML,
 * with each property mapped to a child element of the same name. The type itself is declared in
 * the urn:sap-com:document:sap:rfc:functions namespace. Its child elements use the Unqualified
 * form, so they are written without a namespace. Every property is a plain get/set pair over its
 * own private field, so no value is checked, trimmed or converted on the way in or out.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CUSTOMER_CONTACT {
        
        /// <summary>
        /// Every backing field starts as null. It stays null after deserialization when the
        /// matching element is absent, and a null string is left out of the XML when serializing,
        /// so null and an empty element are not the same thing on the wire.
        /// </summary>
        private string dEFPAField;
        
        private string kUNN2Field;
        
        private string kUNNRField;
        
        private string nAME1Field;
        
        private string nAME2Field;
        
        private string oRT01Field;
        
        private string pARVWField;
        
        private string pARZAField;
        
        private string pSTLZField;
        
        private string rEGIOField;
        
        private string sPARTField;
        
        private string sTRASField;
        
        private string tELF1Field;
        
        private string vKORGField;
        
        private string vTWEGField;
        
        private string zZ_EXTRALOADField;
        
        private string zZ_MAX_CYL_PROD_YEARField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DEFPA {
            get {
                // Returns the stored text exactly as read, including any padding or leading zeros
                // the sender kept.
                return this.dEFPAField;
            }
            set {
                // Accepts any string, null included, with no length or format check; the
                // serializer also calls this setter when it reads the DEFPA element.
                this.dEFPAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KUNN2 {
            get {
                // KUNN2 and KUNNR are separate elements whose names differ by one character. The
                // serializer matches names case-sensitively and by default ignores unknown
                // elements, so a misspelt element name leaves the property null instead of
                // failing.
                return this.kUNN2Field;
            }
            set {
                this.kUNN2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KUNNR {
            get {
                return this.kUNNRField;
            }
            set {
                this.kUNNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NAME1 {
            get {
                // NAME1 and NAME2 are independent; nothing joins or splits text between them.
                return this.nAME1Field;
            }
            set {
                this.nAME1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NAME2 {
            get {
                return this.nAME2Field;
            }
            set {
                this.nAME2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORT01 {
            get {
                return this.oRT01Field;
            }
            set {
                this.oRT01Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PARVW {
            get {
                // The getter does no lookup or translation; whatever code the XML carried for
                // PARVW is what callers see.
                return this.pARVWField;
            }
            set {
                this.pARVWField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PARZA {
            get {
                return this.pARZAField;
            }
            set {
                this.pARZAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PSTLZ {
            get {
                // Kept as a string, so a value such as 01234 round-trips with its leading zero
                // instead of becoming 1234 as a number would.
                return this.pSTLZField;
            }
            set {
                this.pSTLZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REGIO {
            get {
                return this.rEGIOField;
            }
            set {
                this.rEGIOField = value;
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
        public string STRAS {
            get {
                return this.sTRASField;
            }
            set {
                this.sTRASField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TELF1 {
            get {
                // Stored as plain text; characters such as a leading plus sign or inner spaces
                // pass through unchanged.
                return this.tELF1Field;
            }
            set {
                this.tELF1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VKORG {
            get {
                // VKORG and VTWEG also appear on the delivery record with the same string type, so
                // a value can be copied across without conversion.
                return this.vKORGField;
            }
            set {
                this.vKORGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VTWEG {
            get {
                return this.vTWEGField;
            }
            set {
                this.vTWEGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_EXTRALOAD {
            get {
                // Any text is accepted here; the property does not interpret it as a flag or
                // number.
                return this.zZ_EXTRALOADField;
            }
            set {
                this.zZ_EXTRALOADField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_MAX_CYL_PROD_YEAR {
            get {
                // Although the name mentions a year, the value is a string: 2015 and abcd are both
                // stored without a range or format check, so callers must parse and validate it
                // themselves.
                return this.zZ_MAX_CYL_PROD_YEARField;
            }
            set {
                this.zZ_MAX_CYL_PROD_YEARField = value;
            }
        }
    }
}
