/*
 * Holds ten string values for one record as an XmlSerializer type in the
 * urn:sap-com:document:sap:rfc:functions namespace, with unqualified child elements. Each property
 * reads and writes its own private field with no checks, defaults or dependencies, so properties
 * can be assigned in any order. Every member is a string, so there are no Specified flags, and an
 * element is omitted exactly when its value is null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_UNLOAD_DOC {
        
        private string mANDTField;
        
        private string cOMPANYCODEField;

        /// <summary>
        /// UNLOADING_ID is plain text. Nothing in this type generates it or guarantees that it is
        /// unique.
        /// </summary>
        private string uNLOADING_IDField;
        
        /// <summary>
        /// DELIVERYNUMBER and TOURNUMBER are independent strings. Neither is checked against the
        /// other or against the matching properties on ZMCT_S_UNLOAD_ITEM_CONTAINER.
        /// </summary>
        private string dELIVERYNUMBERField;
        
        private string tOURNUMBERField;
        
        private string pLANTField;
        
        private string dRIVERField;
        
        /// <summary>
        /// CREATIONDATE and CREATIONTIME are separate unparsed strings. Combining them into one
        /// moment, and checking their format, is left to callers.
        /// </summary>
        private string cREATIONDATEField;
        
        /// <summary>
        /// No decimal TIMESTAMP exists on this type, unlike ZMCT_BUNDLEDATA and ZMCT_CONTAINDATA,
        /// so the creation moment travels only as these two text values.
        /// </summary>
        private string cREATIONTIMEField;
        
        private string cREATIONUSERField;
        
        /// <summary>
        /// CREATIONUSER and CREATIONUSERTYPE are set independently, and nothing requires one when
        /// the other is present.
        /// </summary>
        private string cREATIONUSERTYPEField;
        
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
        public string UNLOADING_ID {
            get {
                return this.uNLOADING_IDField;
            }
            set {
                this.uNLOADING_IDField = value;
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
        public string DRIVER {
            get {
                return this.dRIVERField;
            }
            set {
                this.dRIVERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CREATIONDATE {
            get {
                return this.cREATIONDATEField;
            }
            set {
                this.cREATIONDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CREATIONTIME {
            get {
                return this.cREATIONTIMEField;
            }
            set {
                this.cREATIONTIMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CREATIONUSER {
            get {
                return this.cREATIONUSERField;
            }
            set {
                this.cREATIONUSERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CREATIONUSERTYPE {
            get {
                return this.cREATIONUSERTYPEField;
            }
            set {
                this.cREATIONUSERTYPEField = value;
            }
        }
    }
}
