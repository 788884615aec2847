/*
 * Holds nine string fields for one record in the urn:sap-com:document:sap:rfc:functions namespace,
 * and XmlSerializer maps each property by its exact name to an unqualified child element. The
 * properties are plain accessors over private fields, so no field is derived from another and no
 * value is checked. Keeping related fields consistent is left to whoever fills the record.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_CSERVICE_ITEM_CONTAINER {
        
        /// <summary>
        /// Every field starts null, and a null field is omitted from serialized XML rather than
        /// written as an empty element.
        /// </summary>
        private string bARCODEField;
        
        private string cONTAINERIDField;
        
        /// <summary>
        /// CONT_MATNR and SERVICE_MATNR are separate values; setting one does not fill or clear the
        /// other.
        /// </summary>
        private string cONT_MATNRField;
        
        private string cYLNUMField;
        
        /// <summary>
        /// Held as a string, so any leading zeros or padding in the received value survive
        /// unchanged; converting it to a number would drop them.
        /// </summary>
        private string pOSNRField;
        
        private string pOSNVField;
        
        private string sERVICE_MATNRField;
        
        /// <summary>
        /// VBELN and VBELV sit beside each other as distinct strings; the class does not compare
        /// them or require either to be set.
        /// </summary>
        private string vBELNField;
        
        private string vBELVField;
        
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
        public string CONT_MATNR {
            get {
                return this.cONT_MATNRField;
            }
            set {
                this.cONT_MATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CYLNUM {
            get {
                return this.cYLNUMField;
            }
            set {
                this.cYLNUMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string POSNR {
            get {
                return this.pOSNRField;
            }
            set {
                this.pOSNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string POSNV {
            get {
                return this.pOSNVField;
            }
            set {
                this.pOSNVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SERVICE_MATNR {
            get {
                return this.sERVICE_MATNRField;
            }
            set {
                this.sERVICE_MATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VBELN {
            get {
                return this.vBELNField;
            }
            set {
                this.vBELNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VBELV {
            get {
                return this.vBELVField;
            }
            // The setter is the only way the field changes, and it stores the reference it is
            // given.
            set {
                this.vBELVField = value;
            }
        }
    }
}
