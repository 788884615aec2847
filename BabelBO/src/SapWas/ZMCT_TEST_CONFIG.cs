namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4952")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_TEST_CONFIG {
        
        private string mANDTField;
        
        private string cOMPANYCODEField;
        
        private int cOLUMN_INDEXField;

        private bool cOLUMN_INDEXFieldSpecified;
        
        private string pROPERTY_NAMEField;
        
        private int cOLUMN_WIDTHField;

        private bool cOLUMN_WIDTHFieldSpecified;
        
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
        public int COLUMN_INDEX {
            get {
                return this.cOLUMN_INDEXField;
            }
            set {
                this.cOLUMN_INDEXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COLUMN_INDEXSpecified {
            get {
                return this.cOLUMN_INDEXFieldSpecified;
            }
            set {
                this.cOLUMN_INDEXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PROPERTY_NAME {
            get {
                return this.pROPERTY_NAMEField;
            }
            set {
                this.pROPERTY_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int COLUMN_WIDTH {
            get {
                return this.cOLUMN_WIDTHField;
            }
            set {
                this.cOLUMN_WIDTHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COLUMN_WIDTHSpecified {
            get {
                return this.cOLUMN_WIDTHFieldSpecified;
            }
            set {
                this.cOLUMN_WIDTHFieldSpecified = value;
            }
        }
    }
}
