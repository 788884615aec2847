/*
 * Pairs two text values, MATNR_EMPTY and MATNR_FULL, in one XML record read and written by
 * XmlSerializer. Each property stores and returns its private field as is.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_MATNR_FULL_EMPTY {
        
        /// <summary>
        /// Both fields start as null, and a null value is left out of the serialized XML. After a
        /// round trip, an unset value therefore looks the same as a missing element.
        /// </summary>
        private string mATNR_EMPTYField;
        
        private string mATNR_FULLField;
        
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
    }
}
