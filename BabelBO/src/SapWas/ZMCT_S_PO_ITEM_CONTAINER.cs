/*
 * Holds seven strings as one XmlSerializer record in the urn:sap-com:document:sap:rfc:functions
 * namespace, written with unqualified child elements. The properties are plain accessors over
 * private fields, so no value is validated, converted or derived from another. Because every
 * member is a string, a null value leaves that element out, and no Specified flags are involved.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PO_ITEM_CONTAINER {
        
        /// <summary>
        /// PO_ITEM is text, so any leading zeros or padding in the element are kept exactly.
        /// Numeric comparison needs explicit parsing.
        /// </summary>
        private string pO_ITEMField;
        
        private string bARCODEField;
        
        /// <summary>
        /// MOVEMENTSTATUS accepts any string. No allowed set of values is enforced during
        /// serialization.
        /// </summary>
        private string mOVEMENTSTATUSField;
        
        private string bATCHField;
        
        /// <summary>
        /// BESTBEFOREDATE is kept as unparsed text, so a malformed date passes through without
        /// error.
        /// </summary>
        private string bESTBEFOREDATEField;
        
        /// <summary>
        /// MATNR_FULL and MATNR_EMPTY have the same names as the properties in ZMCT_CONTAINDATA but
        /// are separate fields. Values are copied between the types only by callers.
        /// </summary>
        private string mATNR_FULLField;
        
        private string mATNR_EMPTYField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PO_ITEM {
            get {
                return this.pO_ITEMField;
            }
            set {
                this.pO_ITEMField = value;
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
        public string MOVEMENTSTATUS {
            get {
                return this.mOVEMENTSTATUSField;
            }
            set {
                this.mOVEMENTSTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCH {
            get {
                return this.bATCHField;
            }
            set {
                this.bATCHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFOREDATE {
            get {
                return this.bESTBEFOREDATEField;
            }
            set {
                this.bESTBEFOREDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_FULL {
            get {
                return this.mATNR_FULLField;
            }
            set {
                this.mATNR_FULLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_EMPTY {
            get {
                return this.mATNR_EMPTYField;
            }
            set {
                this.mATNR_EMPTYField = value;
            }
        }
    }
}
