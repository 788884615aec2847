/*
 * Carries one record of eight text fields between .NET code and a SOAP interface whose types sit
 * in the urn:sap-com:document:sap:rfc:functions namespace, for use by XmlSerializer. Each public
 * property reads and writes its own private backing field with no checks or conversion, so
 * whatever string arrives, including null or empty, is stored and returned unchanged. Child
 * elements are written without a namespace prefix and matched by the exact property name, so
 * renaming a property changes the XML this class reads and writes.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_RETURN_EXT {
        
        /// <summary>
        /// Backing fields start as null; a record built in code and serialized before a setter runs
        /// leaves that element out of the XML, since XmlSerializer skips null strings unless told
        /// otherwise.
        /// </summary>
        private string bARCODEField;
        
        private string bUKRSField;
        
        private string dELIVERY_TYPEField;
        
        private string kUNNRField;
        
        private string kUNNR_DELIVEREDField;
        
        /// <summary>
        /// Held as raw text like every other field here; no parsing or format check happens in this
        /// class, so callers must convert the value themselves.
        /// </summary>
        private string lFDATField;
        
        private string pROCESSEDField;
        
        private string vBELNField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE {
            // The class is marked DebuggerStepThrough, so stepping into this accessor in a
            // debugger steps over it instead.
            get {
                return this.bARCODEField;
            }
            // No trimming or length check is made: a value longer than the receiving side accepts
            // is sent as is.
            set {
                this.bARCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUKRS {
            get {
                return this.bUKRSField;
            }
            set {
                this.bUKRSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_TYPE {
            get {
                return this.dELIVERY_TYPEField;
            }
            set {
                this.dELIVERY_TYPEField = value;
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
        public string KUNNR_DELIVERED {
            get {
                return this.kUNNR_DELIVEREDField;
            }
            set {
                this.kUNNR_DELIVEREDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LFDAT {
            get {
                return this.lFDATField;
            }
            set {
                this.lFDATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PROCESSED {
            get {
                return this.pROCESSEDField;
            }
            set {
                this.pROCESSEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VBELN {
            get {
                return this.vBELNField;
            }
            set {
                this.vBELNField = value;
            }
        }
    }
}
