/*
 * Holds one message record for a container as XML-serializable text: the container id, a message
 * number and text, and six separate MSGTYPE_ fields. XmlSerializer fills or reads the nine
 * properties by their exact names in the urn:sap-com:document:sap:rfc:functions type namespace,
 * with unqualified child elements. Every property is a plain get/set over its private field, so
 * the class does no interpretation of which message-type field is set or what its value means.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CONT_MSG_SOAP {
        
        private string cONTAINERIDField;
        
        /// <summary>
        /// MSGNO and MSGTEXT are kept as separate strings; nothing here derives one from the other
        /// or checks that they agree.
        /// </summary>
        private string mSGNOField;
        
        private string mSGTEXTField;
        
        /// <summary>
        /// The six MSGTYPE_ fields are stored side by side rather than as one keyed value, so a
        /// single record can carry any mix of them, all or none set.
        /// </summary>
        private string mSGTYPE_DELIVERYField;
        
        private string mSGTYPE_FILLINGField;
        
        private string mSGTYPE_INVENTORYField;
        
        private string mSGTYPE_MDMField;
        
        private string mSGTYPE_OTHERSField;
        
        private string mSGTYPE_SORTINGField;
        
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
        public string MSGNO {
            get {
                return this.mSGNOField;
            }
            set {
                this.mSGNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTEXT {
            // Returns the text exactly as stored, which is null if the element was absent from the
            // received XML.
            get {
                return this.mSGTEXTField;
            }
            set {
                this.mSGTEXTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTYPE_DELIVERY {
            get {
                return this.mSGTYPE_DELIVERYField;
            }
            set {
                this.mSGTYPE_DELIVERYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTYPE_FILLING {
            get {
                return this.mSGTYPE_FILLINGField;
            }
            // Setting one MSGTYPE_ field leaves the other five untouched; clearing them is up to
            // the caller.
            set {
                this.mSGTYPE_FILLINGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTYPE_INVENTORY {
            get {
                return this.mSGTYPE_INVENTORYField;
            }
            set {
                this.mSGTYPE_INVENTORYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTYPE_MDM {
            get {
                return this.mSGTYPE_MDMField;
            }
            set {
                this.mSGTYPE_MDMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTYPE_OTHERS {
            get {
                return this.mSGTYPE_OTHERSField;
            }
            set {
                this.mSGTYPE_OTHERSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSGTYPE_SORTING {
            // Last of the nine properties; a new one added here needs both a backing field and the
            // same XmlElementAttribute form to stay unqualified like the rest.
            get {
                return this.mSGTYPE_SORTINGField;
            }
            set {
                this.mSGTYPE_SORTINGField = value;
            }
        }
    }
}
