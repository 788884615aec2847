/*
 * Plain data class wrapping a single string element MATNR in the XML namespace
 * urn:sap-com:document:sap:rfc:functions for XmlSerializer; a null value writes an empty record
 * with no MATNR element.
 */
using System.Xml.Serialization;

namespace Vallalor.Babel.SapWas {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_S_MATNR {
        
        private string mATNRField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR {
            get {
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
    }
}
