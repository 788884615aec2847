/*
 * Holds one line of text for XML exchange in the RFC functions namespace: four text values plus an
 * integer LINE_NUMBER. Strings are left out when null, but an int cannot be null, so
 * LINE_NUMBERSpecified tells XmlSerializer whether LINE_NUMBER is present. Writers must set that
 * flag, and readers should check it before trusting the number.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_TEXTLINE {
        
        private string dELIVERY_NUMBERField;
        
        private string lANGUAGEField;
        
        private int lINE_NUMBERField;
        
        /// <summary>
        /// False by default, so a new object writes no LINE_NUMBER element even after LINE_NUMBER =
        /// 3 unless this flag is also set to true.
        /// </summary>
        private bool lINE_NUMBERFieldSpecified;
        
        private string lINE_TEXTField;
        
        private string tEXT_IDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_NUMBER {
            get {
                return this.dELIVERY_NUMBERField;
            }
            set {
                this.dELIVERY_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LANGUAGE {
            get {
                return this.lANGUAGEField;
            }
            set {
                this.lANGUAGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int LINE_NUMBER {
            get {
                return this.lINE_NUMBERField;
            }
            set {
                // Setting the number does not set LINE_NUMBERSpecified; the two are kept apart.
                this.lINE_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LINE_NUMBERSpecified {
            // XmlIgnore keeps this flag out of the XML itself. XmlSerializer sets it to true when
            // it reads a LINE_NUMBER element.
            get {
                return this.lINE_NUMBERFieldSpecified;
            }
            set {
                this.lINE_NUMBERFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LINE_TEXT {
            get {
                return this.lINE_TEXTField;
            }
            set {
                this.lINE_TEXTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXT_ID {
            get {
                return this.tEXT_IDField;
            }
            set {
                this.tEXT_IDField = value;
            }
        }
    }
}
