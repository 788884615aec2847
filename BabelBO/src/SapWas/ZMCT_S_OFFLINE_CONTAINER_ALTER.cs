/*
 * Carries one record of eleven text values for XmlSerializer, typed in the namespace from XmlType
 * with every child element unqualified. Each property hands its private field through with no
 * parsing or validation, so the text the serializer reads is exactly what later code sees. Setting
 * one property has no effect on any other. Instances hold no shared state and need no call order.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_OFFLINE_CONTAINER_ALTER {
        
        /// <summary>
        /// BARCODE is held as text, so its characters, including any leading zeros or letters,
        /// reach callers unchanged.
        /// </summary>
        private string bARCODEField;
        
        private string bATCHNUMBERField;
        
        /// <summary>
        /// CONTAINERNUMB stays a string, so its element text is not converted to a number and keeps
        /// its exact form.
        /// </summary>
        private string cONTAINERNUMBField;
        
        /// <summary>
        /// LOCKNUMBER and LOCKTYPE are independent strings; nothing here requires one to be set
        /// when the other is.
        /// </summary>
        private string lOCKNUMBERField;
        
        private string lOCKTYPEField;
        
        /// <summary>
        /// MATNR_EMPTY and MATNR_FULL use the same element names as in ZMCT_S_MATNR_FULL_EMPTY. The
        /// two classes are still separate types, with no conversion between them.
        /// </summary>
        private string mATNR_EMPTYField;
        
        private string mATNR_FULLField;
        
        /// <summary>
        /// PLANT, like every field here, is a reference type, so a missing element on read leaves
        /// it null rather than empty.
        /// </summary>
        private string pLANTField;
        
        /// <summary>
        /// STATUS is free text at this level, and no set of allowed values is enforced on it.
        /// </summary>
        private string sTATUSField;
        
        private string sTOCKTYPEField;
        
        /// <summary>
        /// Like the other fields, STORAGELOC starts as null and is left out of the serialized XML
        /// until a value is set.
        /// </summary>
        private string sTORAGELOCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BARCODE {
            get {
                return this.bARCODEField;
            }
            set {
                this.bARCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERNUMB {
            get {
                return this.cONTAINERNUMBField;
            }
            set {
                this.cONTAINERNUMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCKNUMBER {
            get {
                return this.lOCKNUMBERField;
            }
            set {
                this.lOCKNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCKTYPE {
            get {
                return this.lOCKTYPEField;
            }
            set {
                this.lOCKTYPEField = value;
            }
        }
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STOCKTYPE {
            get {
                return this.sTOCKTYPEField;
            }
            set {
                this.sTOCKTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STORAGELOC {
            get {
                return this.sTORAGELOCField;
            }
            set {
                this.sTORAGELOCField = value;
            }
        }
    }
}
