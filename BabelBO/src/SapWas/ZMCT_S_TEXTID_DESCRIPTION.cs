/*
 * Pairs a TEXT_ID with its TDTEXT for XML exchange in the RFC functions namespace. XmlSerializer
 * maps both properties to unqualified elements and passes values through unchanged.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_TEXTID_DESCRIPTION {
        
        private string tDTEXTField;
        
        /// <summary>
        /// Null until set. A null TEXT_ID is omitted from the XML, so a reader of the output finds
        /// no element rather than an empty one.
        /// </summary>
        private string tEXT_IDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TDTEXT {
            get {
                return this.tDTEXTField;
            }
            set {
                this.tDTEXTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXT_ID {
            get {
                return this.tEXT_IDField;
            }
            set {
                this.tEXT_IDField = value;
            }
        }
    }
}
