/*
 * Holds three strings as one XML record for XmlSerializer, in the namespace from XmlType with
 * unqualified child elements. The properties store and return their fields with no checks.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PARAMETER_CLIENT {
        
        /// <summary>
        /// COMPANYCODE starts as null, and its element is omitted from output while it stays null.
        /// </summary>
        private string cOMPANYCODEField;
        
        private string pARAMETERNAMEField;
        
        /// <summary>
        /// PARAMETERVALUE is text whatever it holds, so any number in it must be parsed by the
        /// caller. Nothing here links it to PARAMETERNAME or keeps names unique across instances.
        /// </summary>
        private string pARAMETERVALUEField;
        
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
        public string PARAMETERNAME {
            get {
                return this.pARAMETERNAMEField;
            }
            set {
                this.pARAMETERNAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PARAMETERVALUE {
            get {
                return this.pARAMETERVALUEField;
            }
            set {
                this.pARAMETERVALUEField = value;
            }
        }
    }
}
