/*
 * Carries eight string fields, KUNNR among them, as one XML-serializable record in the
 * urn:sap-com:document:sap:rfc:functions namespace. XmlSerializer reads and writes each property
 * as an unqualified child element named exactly like the property. The accessors only move values
 * to and from private fields, so empty, null or unexpected values pass through untouched and any
 * meaning of the individual fields is decided outside this class.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CUSTOMERDATA {
        
        /// <summary>
        /// AUFSD, CASSD, FAKSD, LIFSD and SPERR are each an independent string; the class applies
        /// no rule linking them, so any combination can be set.
        /// </summary>
        private string aUFSDField;
        
        private string cASSDField;
        
        private string fAKSDField;
        
        private string kTOKDField;
        
        /// <summary>
        /// Stored as plain text, so padding or leading zeros in the value are kept exactly as
        /// received.
        /// </summary>
        private string kUNNRField;
        
        private string lIFSDField;
        
        private string sPERRField;
        
        /// <summary>
        /// Like the other fields, starts as null and is left out of serialized XML until a value is
        /// assigned.
        /// </summary>
        private string vKBURField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AUFSD {
            get {
                return this.aUFSDField;
            }
            set {
                this.aUFSDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CASSD {
            get {
                return this.cASSDField;
            }
            set {
                this.cASSDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FAKSD {
            get {
                return this.fAKSDField;
            }
            set {
                this.fAKSDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KTOKD {
            get {
                return this.kTOKDField;
            }
            // Replaces the stored value outright; there is no change notification or validation.
            set {
                this.kTOKDField = value;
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
        public string LIFSD {
            get {
                return this.lIFSDField;
            }
            set {
                this.lIFSDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SPERR {
            get {
                return this.sPERRField;
            }
            set {
                this.sPERRField = value;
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
    }
}
