/*
 * Carries a record of nine text values for XmlSerializer, in the namespace from XmlType with
 * unqualified child elements. Every property just stores and returns its private field, so
 * whatever the element text holds travels as an unparsed string. Any conversion happens in the
 * code that reads these properties. No state is shared between instances and no call order is
 * needed.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PO_HEADER {
        
        /// <summary>
        /// PO_NUMBER matches the element name used in ZMCT_S_PO_ITEM, but neither class holds a
        /// reference to the other.
        /// </summary>
        private string pO_NUMBERField;
        
        /// <summary>
        /// PO_DATE is a string, not a DateTime, so the serializer applies no date format. The
        /// element text is kept exactly and must be parsed by whoever needs a date.
        /// </summary>
        private string pO_DATEField;
        
        private string rEF_DOC_NOField;
        
        private string vENDORField;
        
        private string vENDOR_NAMEField;
        
        /// <summary>
        /// CREATED_BY and the other fields start as null and are omitted from serialized output
        /// until set.
        /// </summary>
        private string cREATED_BYField;
        
        /// <summary>
        /// VALIDITY_START and VALIDITY_END are separate strings with no ordering check, so a record
        /// whose end text comes before its start is accepted as is.
        /// </summary>
        private string vALIDITY_STARTField;
        
        private string vALIDITY_ENDField;
        
        /// <summary>
        /// CROSS_COMPANY is also text, so its content is not converted to bool or any other type
        /// here; callers compare the string themselves.
        /// </summary>
        private string cROSS_COMPANYField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PO_NUMBER {
            get {
                return this.pO_NUMBERField;
            }
            set {
                this.pO_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PO_DATE {
            get {
                return this.pO_DATEField;
            }
            set {
                this.pO_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REF_DOC_NO {
            get {
                return this.rEF_DOC_NOField;
            }
            set {
                this.rEF_DOC_NOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VENDOR {
            get {
                return this.vENDORField;
            }
            set {
                this.vENDORField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VENDOR_NAME {
            get {
                return this.vENDOR_NAMEField;
            }
            set {
                this.vENDOR_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CREATED_BY {
            get {
                return this.cREATED_BYField;
            }
            set {
                this.cREATED_BYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VALIDITY_START {
            get {
                return this.vALIDITY_STARTField;
            }
            set {
                this.vALIDITY_STARTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VALIDITY_END {
            get {
                return this.vALIDITY_ENDField;
            }
            set {
                this.vALIDITY_ENDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CROSS_COMPANY {
            get {
                return this.cROSS_COMPANYField;
            }
            set {
                this.cROSS_COMPANYField = value;
            }
        }
    }
}
