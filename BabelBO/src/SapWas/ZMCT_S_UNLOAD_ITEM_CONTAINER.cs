/*
 * Carries eight string values for one container line as an XmlSerializer type in the
 * urn:sap-com:document:sap:rfc:functions namespace, written with unqualified child elements.
 * Properties are plain accessors, so nothing is validated and no value is filled in from another.
 * A null property leaves its element out. No Specified flags exist, because no member is a value
 * type.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_UNLOAD_ITEM_CONTAINER {
        
        /// <summary>
        /// ITEM_NUMBER has the same name as in ZMCT_S_UNLOAD_ITEM, but nothing here links the two
        /// records. Any matching is the caller's job.
        /// </summary>
        private string iTEM_NUMBERField;
        
        private string cONTAINERIDField;
        
        /// <summary>
        /// BARCODE and CONTAINERID are independent strings. Setting one neither checks nor updates
        /// the other.
        /// </summary>
        private string bARCODEField;
        
        /// <summary>
        /// EXCEPT_STATUS accepts any text. No set of allowed values is enforced here.
        /// </summary>
        private string eXCEPT_STATUSField;
        
        private string bATCHNUMBERField;
        
        /// <summary>
        /// TOURNUMBER and DELIVERYNUMBER also appear on ZMCT_UNLOAD_DOC. They are copies held per
        /// line, and nothing keeps them equal to that type's values.
        /// </summary>
        private string tOURNUMBERField;
        
        private string dELIVERYNUMBERField;
        
        /// <summary>
        /// MOVEMENTNUMBER is stored as text, so any leading zeros survive a round trip unchanged.
        /// </summary>
        private string mOVEMENTNUMBERField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_NUMBER {
            get {
                return this.iTEM_NUMBERField;
            }
            set {
                this.iTEM_NUMBERField = value;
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
        public string EXCEPT_STATUS {
            get {
                return this.eXCEPT_STATUSField;
            }
            set {
                this.eXCEPT_STATUSField = value;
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
        public string MOVEMENTNUMBER {
            get {
                return this.mOVEMENTNUMBERField;
            }
            set {
                this.mOVEMENTNUMBERField = value;
            }
        }
    }
}
