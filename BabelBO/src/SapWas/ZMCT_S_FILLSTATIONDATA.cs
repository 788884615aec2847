/*
 * Bundles COMPANYCODE, FILLSTATION and PLANT as three independent strings in an XML-serializable
 * record under the urn:sap-com:document:sap:rfc:functions namespace.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_FILLSTATIONDATA {
        
        /// <summary>
        /// Each private field backs one public property. XmlSerializer maps only the properties,
        /// writing each under its own name with no namespace prefix because the form is
        /// Unqualified.
        /// </summary>
        private string cOMPANYCODEField;
        
        private string fILLSTATIONField;
        
        /// <summary>
        /// Values are stored as given. A null PLANT is omitted from the output, while an empty
        /// string produces an empty element.
        /// </summary>
        private string pLANTField;
        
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
        public string FILLSTATION {
            get {
                return this.fILLSTATIONField;
            }
            set {
                this.fILLSTATIONField = value;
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
    }
}
