namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4952")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_LIST_CONFIG {
        
        private string mANDTField;
        
        private string cOMPANYCODEField;
        
        private string tCODEField;
        
        private string mATERIAL_DESCField;
        
        private string iTEM_INFOField;
        
        private decimal qUANTITY_ORDEREDField;

        private bool qUANTITY_ORDEREDFieldSpecified;
        
        private decimal qUANTITY_ACTUALField;

        private bool qUANTITY_ACTUALFieldSpecified;
        
        private decimal qUANTITY_UNITField;

        private bool qUANTITY_UNITFieldSpecified;
        
        private decimal vOLUMEField;

        private bool vOLUMEFieldSpecified;
        
        private decimal vOLUME_UNITField;

        private bool vOLUME_UNITFieldSpecified;
        
        private decimal sTATUSField;

        private bool sTATUSFieldSpecified;
        
        private decimal sTOCKTYPEField;

        private bool sTOCKTYPEFieldSpecified;
        
        private decimal sTORAGELOCField;

        private bool sTORAGELOCFieldSpecified;
        
        private decimal iTEMTYPEField;

        private bool iTEMTYPEFieldSpecified;
        
        private string sORTINGTYPEField;
        
        private string eXTRALOADField;
        
        private string bOLD_TEXTField;
        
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
        public string TCODE {
            get {
                return this.tCODEField;
            }
            set {
                this.tCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATERIAL_DESC {
            get {
                return this.mATERIAL_DESCField;
            }
            set {
                this.mATERIAL_DESCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_INFO {
            get {
                return this.iTEM_INFOField;
            }
            set {
                this.iTEM_INFOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ORDERED {
            get {
                return this.qUANTITY_ORDEREDField;
            }
            set {
                this.qUANTITY_ORDEREDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_ORDEREDSpecified {
            get {
                return this.qUANTITY_ORDEREDFieldSpecified;
            }
            set {
                this.qUANTITY_ORDEREDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ACTUAL {
            get {
                return this.qUANTITY_ACTUALField;
            }
            set {
                this.qUANTITY_ACTUALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_ACTUALSpecified {
            get {
                return this.qUANTITY_ACTUALFieldSpecified;
            }
            set {
                this.qUANTITY_ACTUALFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_UNIT {
            get {
                return this.qUANTITY_UNITField;
            }
            set {
                this.qUANTITY_UNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_UNITSpecified {
            get {
                return this.qUANTITY_UNITFieldSpecified;
            }
            set {
                this.qUANTITY_UNITFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VOLUME {
            get {
                return this.vOLUMEField;
            }
            set {
                this.vOLUMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VOLUMESpecified {
            get {
                return this.vOLUMEFieldSpecified;
            }
            set {
                this.vOLUMEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VOLUME_UNIT {
            get {
                return this.vOLUME_UNITField;
            }
            set {
                this.vOLUME_UNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VOLUME_UNITSpecified {
            get {
                return this.vOLUME_UNITFieldSpecified;
            }
            set {
                this.vOLUME_UNITFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STATUSSpecified {
            get {
                return this.sTATUSFieldSpecified;
            }
            set {
                this.sTATUSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal STOCKTYPE {
            get {
                return this.sTOCKTYPEField;
            }
            set {
                this.sTOCKTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STOCKTYPESpecified {
            get {
                return this.sTOCKTYPEFieldSpecified;
            }
            set {
                this.sTOCKTYPEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal STORAGELOC {
            get {
                return this.sTORAGELOCField;
            }
            set {
                this.sTORAGELOCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STORAGELOCSpecified {
            get {
                return this.sTORAGELOCFieldSpecified;
            }
            set {
                this.sTORAGELOCFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ITEMTYPE {
            get {
                return this.iTEMTYPEField;
            }
            set {
                this.iTEMTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ITEMTYPESpecified {
            get {
                return this.iTEMTYPEFieldSpecified;
            }
            set {
                this.iTEMTYPEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SORTINGTYPE {
            get {
                return this.sORTINGTYPEField;
            }
            set {
                this.sORTINGTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EXTRALOAD {
            get {
                return this.eXTRALOADField;
            }
            set {
                this.eXTRALOADField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BOLD_TEXT {
            get {
                return this.bOLD_TEXTField;
            }
            set {
                this.bOLD_TEXTField = value;
            }
        }
    }
}
