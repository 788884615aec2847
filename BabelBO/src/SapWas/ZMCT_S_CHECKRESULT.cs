namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4952")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CHECKRESULT {
        
        private string cONTAINERIDField;
        
        private string iNCOMPLETE_FLAGField;

        private string oFFLINE_FLAGField;
        
        private string aGGREGATIONField;
        
        private string pICKINGNUMBERField;
        
        private string pICKINGTYPEField;
        
        private int rETESTField;

        private bool rETESTFieldSpecified;
        
        private int rETEST_MDMField;

        private bool rETEST_MDMFieldSpecified;
        
        private int rETEST_FILLINGField;

        private bool rETEST_FILLINGFieldSpecified;
        
        private int rETEST_STOField;

        private bool rETEST_STOFieldSpecified;

        private string tEMPBC_FLAGField;

        private string bESTBEFORE_EXPIRED_FLAGField;

        private string iNVENTORYMISSED_FLAGField;

        private string iNVALID_CUSTOMER_FLAGField;

        private string tEMPCONT_FLAGField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INCOMPLETE_FLAG {
            get {
                return this.iNCOMPLETE_FLAGField;
            }
            set {
                this.iNCOMPLETE_FLAGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OFFLINE_FLAG {
            get {
                return this.oFFLINE_FLAGField;
            }
            set {
                this.oFFLINE_FLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AGGREGATION {
            get {
                return this.aGGREGATIONField;
            }
            set {
                this.aGGREGATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PICKINGNUMBER {
            get {
                return this.pICKINGNUMBERField;
            }
            set {
                this.pICKINGNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PICKINGTYPE {
            get {
                return this.pICKINGTYPEField;
            }
            set {
                this.pICKINGTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST {
            get {
                return this.rETESTField;
            }
            set {
                this.rETESTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETESTSpecified {
            get {
                return this.rETESTFieldSpecified;
            }
            set {
                this.rETESTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST_MDM {
            get {
                return this.rETEST_MDMField;
            }
            set {
                this.rETEST_MDMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETEST_MDMSpecified {
            get {
                return this.rETEST_MDMFieldSpecified;
            }
            set {
                this.rETEST_MDMFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST_FILLING {
            get {
                return this.rETEST_FILLINGField;
            }
            set {
                this.rETEST_FILLINGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETEST_FILLINGSpecified {
            get {
                return this.rETEST_FILLINGFieldSpecified;
            }
            set {
                this.rETEST_FILLINGFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST_STO {
            get {
                return this.rETEST_STOField;
            }
            set {
                this.rETEST_STOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETEST_STOSpecified {
            get {
                return this.rETEST_STOFieldSpecified;
            }
            set {
                this.rETEST_STOFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEMPBC_FLAG {
            get {
                return this.tEMPBC_FLAGField;
            }
            set {
                this.tEMPBC_FLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFORE_EXPIRED_FLAG {
            get {
                return this.bESTBEFORE_EXPIRED_FLAGField;
            }
            set {
                this.bESTBEFORE_EXPIRED_FLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVENTORYMISSED_FLAG {
            get {
                return this.iNVENTORYMISSED_FLAGField;
            }
            set {
                this.iNVENTORYMISSED_FLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVALID_CUSTOMER_FLAG {
            get {
                return this.iNVALID_CUSTOMER_FLAGField;
            }
            set {
                this.iNVALID_CUSTOMER_FLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEMPCONT_FLAG {
            get {
                return this.tEMPCONT_FLAGField;
            }
            set {
                this.tEMPCONT_FLAGField = value;
            }
        }
    }
}
