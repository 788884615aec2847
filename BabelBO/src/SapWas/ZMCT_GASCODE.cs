namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4952")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_GASCODE {
        
        private string mANDTField;
        
        private string bUKRSField;
        
        private string gASCODE1Field;
        
        private string gASCODE2Field;
        
        private string fILLINGField;
        
        private string fULL_REDEDICATIONField;
        
        private string eMPTY_REDEDICATIONField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUKRS {
            get {
                return this.bUKRSField;
            }
            set {
                this.bUKRSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GASCODE1 {
            get {
                return this.gASCODE1Field;
            }
            set {
                this.gASCODE1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GASCODE2 {
            get {
                return this.gASCODE2Field;
            }
            set {
                this.gASCODE2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FILLING {
            get {
                return this.fILLINGField;
            }
            set {
                this.fILLINGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FULL_REDEDICATION {
            get {
                return this.fULL_REDEDICATIONField;
            }
            set {
                this.fULL_REDEDICATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EMPTY_REDEDICATION {
            get {
                return this.eMPTY_REDEDICATIONField;
            }
            set {
                this.eMPTY_REDEDICATIONField = value;
            }
        }
    }
}
