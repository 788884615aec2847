/*
 * Carries one record of ten text values for XmlSerializer, with the type in the namespace set by
 * XmlType and each child element unqualified. All properties are plain pass-throughs to private
 * fields, so nothing is parsed, trimmed or checked. No property depends on another, so a caller
 * can set them in any order or leave some null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PLANTDATA {
        
        /// <summary>
        /// Every field here starts as null. Because IsNullable is left false, the serializer skips
        /// null properties on write, and an absent element on read keeps the field null.
        /// </summary>
        private string cOMPANYCODEField;
        
        /// <summary>
        /// DEPALLET_STO and GM_TESTERS are held as text, so any meaning drawn from their content is
        /// worked out by the caller, not here.
        /// </summary>
        private string dEPALLET_STOField;
        
        private string gM_TESTERSField;
        
        private string nAME1Field;
        
        private string oRT01Field;
        
        /// <summary>
        /// PSTLZ is kept as a string, so element text with leading zeros or letters passes through
        /// exactly as received.
        /// </summary>
        private string pSTLZField;
        
        private string sTRASField;
        
        /// <summary>
        /// TEL_NUMBER is stored as text with no format check, so any spaces, signs or separators in
        /// the element stay as they are.
        /// </summary>
        private string tEL_NUMBERField;
        
        private string vKORGField;
        
        /// <summary>
        /// WERKS is an independent string here; nothing in this class ties it to VKORG or
        /// COMPANYCODE.
        /// </summary>
        private string wERKSField;
        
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
        public string DEPALLET_STO {
            get {
                return this.dEPALLET_STOField;
            }
            set {
                this.dEPALLET_STOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GM_TESTERS {
            get {
                return this.gM_TESTERSField;
            }
            set {
                this.gM_TESTERSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NAME1 {
            get {
                return this.nAME1Field;
            }
            set {
                this.nAME1Field = value;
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
        public string PSTLZ {
            get {
                return this.pSTLZField;
            }
            set {
                this.pSTLZField = value;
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
        public string TEL_NUMBER {
            get {
                return this.tEL_NUMBERField;
            }
            set {
                this.tEL_NUMBERField = value;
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
        public string WERKS {
            get {
                return this.wERKSField;
            }
            set {
                this.wERKSField = value;
            }
        }
    }
}
