namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4952")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_MDM_SCREENCONFIG {
        
        private string fIELDNAMEField;

        private string cOMPANYCODEField;

        private string vISIBILITYField;

        private string mANDATORYField;

        private string eDITABLEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FIELDNAME {
            get {
                return this.fIELDNAMEField;
            }
            set {
                this.fIELDNAMEField = value;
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
        public string VISIBILITY {
            get {
                return this.vISIBILITYField;
            }
            set {
                this.vISIBILITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDATORY {
            get {
                return this.mANDATORYField;
            }
            set {
                this.mANDATORYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDITABLE {
            get {
                return this.eDITABLEField;
            }
            set {
                this.eDITABLEField = value;
            }
        }
    }
}
