/*
 * Holds one user record of sixteen text values for XML exchange in the RFC functions namespace.
 * Every property is a plain getter and setter over its private field, and XmlSerializer maps each
 * to an unqualified element of the same name. Nothing here checks, trims or relates the values to
 * each other, so consistency between fields such as PLANT and COMPANYCODE depends on whoever fills
 * the object. Unset fields stay null and are not written; elements missing from an incoming
 * document leave their fields null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_USER_ALTERNATIVE {
        
        /// <summary>
        /// Null by default, like all sixteen fields. An empty string written here yields an empty
        /// COMPANYCODE element instead of none.
        /// </summary>
        private string cOMPANYCODEField;
        
        /// <summary>
        /// Stored exactly as received; this class fills in no value of its own.
        /// </summary>
        private string dEFAULT_AUARTField;
        
        private string eKGRPField;
        
        private string eKORGField;
        
        private string fILLSTATIONField;
        
        /// <summary>
        /// MANDT is kept as text, so a value with leading zeros keeps them.
        /// </summary>
        private string mANDTField;
        
        /// <summary>
        /// NAMEFIRST and NAMELAST are separate elements, and this class never joins them.
        /// </summary>
        private string nAMEFIRSTField;
        
        private string nAMELASTField;
        
        /// <summary>
        /// PASSWORD is an ordinary string property, serialized as its own element whenever it is
        /// not null, the same as the other fields.
        /// </summary>
        private string pASSWORDField;
        
        private string pLANTField;
        
        private string sPARTField;
        
        /// <summary>
        /// This USERID is a separate field from ZMCT_S_UNAME.USERID; the two types share no base.
        /// </summary>
        private string uSERIDField;
        
        private string vKBURField;
        
        private string vKGRPField;
        
        private string vKORGField;
        
        private string vTWEGField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            // Returns the stored reference, which may be null, so callers that call Equals on it
            // must check for null first.
            get {
                return this.cOMPANYCODEField;
            }
            set {
                // Any string is accepted; no length or format rule is enforced before
                // serialization.
                this.cOMPANYCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DEFAULT_AUART {
            get {
                return this.dEFAULT_AUARTField;
            }
            set {
                this.dEFAULT_AUARTField = value;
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
        public string EKORG {
            get {
                return this.eKORGField;
            }
            set {
                this.eKORGField = value;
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
        public string NAMEFIRST {
            get {
                return this.nAMEFIRSTField;
            }
            set {
                this.nAMEFIRSTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NAMELAST {
            get {
                return this.nAMELASTField;
            }
            set {
                this.nAMELASTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PASSWORD {
            get {
                return this.pASSWORDField;
            }
            set {
                // Setting null removes the PASSWORD element from the next serialization rather
                // than sending an empty one.
                this.pASSWORDField = value;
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
        public string USERID {
            get {
                return this.uSERIDField;
            }
            set {
                // Changing USERID leaves the other fields untouched; the object does not reset
                // when the user changes.
                this.uSERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VKBUR {
            get {
                return this.vKBURField;
            }
            set {
                this.vKBURField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VKGRP {
            get {
                return this.vKGRPField;
            }
            set {
                this.vKGRPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VKORG {
            get {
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
                // VTWEG is the last of the sixteen properties, and each follows the same
                // field-backed pattern. A new value needs both a field and a public property with
                // the XmlElement attribute to reach the XML.
                this.vTWEGField = value;
            }
        }
    }
}
