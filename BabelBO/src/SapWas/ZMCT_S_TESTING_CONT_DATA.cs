/*
 * Carries the seven text values of one container record for XML exchange in the RFC functions
 * namespace. XmlSerializer names each element after its property, unqualified, and moves values
 * through the private fields unchanged. Unset fields stay null and are left out of the output.
 * This BARCODE is separate from the BARCODE of ZMCT_S_SHIPMENT_CONTAINER, since the two types
 * share no field or base type.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_TESTING_CONT_DATA {
        
        /// <summary>
        /// CONTAINERID is text, not a number, so it keeps its exact characters: "007" stays "007"
        /// rather than becoming 7.
        /// </summary>
        private string cONTAINERIDField;
        
        /// <summary>
        /// Stored as given; no barcode format is checked here.
        /// </summary>
        private string bARCODEField;
        
        private string cONTAINERNUMBField;
        
        private string cUSTOMERNUMBERField;
        
        private string mANUFACTURERIDField;
        
        /// <summary>
        /// Each of the seven fields is independent, so setting one never clears or changes another.
        /// </summary>
        private string mANUFCYLNUMBERField;
        
        private string sTAMPEDFORField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                // Any string is stored, empty included; an empty value still produces an empty
                // CONTAINERID element.
                this.cONTAINERIDField = value;
            }
        }
        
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
        public string CUSTOMERNUMBER {
            get {
                return this.cUSTOMERNUMBERField;
            }
            set {
                this.cUSTOMERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFACTURERID {
            get {
                return this.mANUFACTURERIDField;
            }
            set {
                this.mANUFACTURERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFCYLNUMBER {
            get {
                return this.mANUFCYLNUMBERField;
            }
            set {
                this.mANUFCYLNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STAMPEDFOR {
            get {
                return this.sTAMPEDFORField;
            }
            set {
                // Setting STAMPEDFOR to null after it held a value removes its element from the
                // next serialization.
                this.sTAMPEDFORField = value;
            }
        }
    }
}
