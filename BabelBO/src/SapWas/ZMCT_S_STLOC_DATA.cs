/*
 * Carries one row of eight text values between the program and XML in the
 * urn:sap-com:document:sap:rfc:functions namespace. Each ZZ_ property passes straight through to
 * its field with no trimming, padding or checking, so XmlSerializer writes exactly what was set
 * and the getter returns exactly what was read. Elements are unqualified and named after the
 * properties. A field left null is not written, and an element missing from the input leaves its
 * field null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_STLOC_DATA {
        
        /// <summary>
        /// Null by default; like every field here, it stays null when the incoming XML has no
        /// ZZ_CUSTOMER_CYL element.
        /// </summary>
        private string zZ_CUSTOMER_CYLField;
        
        /// <summary>
        /// Values keep any leading zeros they arrive with, since nothing here strips them.
        /// </summary>
        private string zZ_KUNNRField;
        
        private string zZ_LGORTField;
        
        private string zZ_MATNRField;
        
        private string zZ_MTARTField;
        
        private string zZ_PSTYVField;
        
        private string zZ_SPARTField;
        
        /// <summary>
        /// XmlSerializer does not serialize a private field on its own; only public properties such
        /// as the ones below reach the XML.
        /// </summary>
        private string zZ_WERKSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_CUSTOMER_CYL {
            // Returns the stored reference as is, so a caller comparing values must allow for
            // null.
            get {
                return this.zZ_CUSTOMER_CYLField;
            }
            set {
                // Accepts any string, including an empty one, which is written as an empty
                // ZZ_CUSTOMER_CYL element rather than left out.
                this.zZ_CUSTOMER_CYLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_KUNNR {
            get {
                return this.zZ_KUNNRField;
            }
            set {
                this.zZ_KUNNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_LGORT {
            get {
                return this.zZ_LGORTField;
            }
            set {
                this.zZ_LGORTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_MATNR {
            get {
                return this.zZ_MATNRField;
            }
            set {
                this.zZ_MATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_MTART {
            get {
                return this.zZ_MTARTField;
            }
            set {
                this.zZ_MTARTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_PSTYV {
            get {
                return this.zZ_PSTYVField;
            }
            set {
                this.zZ_PSTYVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_SPART {
            get {
                return this.zZ_SPARTField;
            }
            set {
                this.zZ_SPARTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_WERKS {
            get {
                return this.zZ_WERKSField;
            }
            set {
                this.zZ_WERKSField = value;
            }
        }
    }
}
