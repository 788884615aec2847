/*
 * Pairs a DESCRIPTION text with an SPRAS value as a serializable record in the
 * urn:sap-com:document:sap:rfc:functions namespace.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_DESCRIPTION {
        
        /// <summary>
        /// Both values are raw strings. Setting one does no trimming, length check or case change,
        /// so whatever is assigned is what gets serialized.
        /// </summary>
        private string dESCRIPTIONField;
        
        /// <summary>
        /// SPRAS is stored exactly as given, and nothing here checks it against a list of allowed
        /// codes.
        /// </summary>
        private string sPRASField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SPRAS {
            get {
                return this.sPRASField;
            }
            set {
                this.sPRASField = value;
            }
        }
    }
}
