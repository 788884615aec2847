/*
 * Holds two text values and two decimals for XML exchange in the RFC functions namespace. The
 * decimals have no Specified flag, so XmlSerializer always writes them, as 0 when never set. The
 * strings are written only when they are not null.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_UNIT {
        
        private string mEINHField;
        
        private string mSEH3Field;
        
        /// <summary>
        /// Decimal rather than double keeps values such as 0.1 exact. XmlSerializer writes it
        /// culture-invariantly, so 2.5 becomes "2.5" whatever the device's locale.
        /// </summary>
        private decimal uMRENField;
        
        /// <summary>
        /// Any decimal is stored and sent unchanged, zero and negative values included.
        /// </summary>
        private decimal uMREZField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MEINH {
            get {
                return this.mEINHField;
            }
            set {
                this.mEINHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSEH3 {
            get {
                return this.mSEH3Field;
            }
            set {
                this.mSEH3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal UMREN {
            get {
                return this.uMRENField;
            }
            set {
                this.uMRENField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal UMREZ {
            get {
                return this.uMREZField;
            }
            set {
                this.uMREZField = value;
            }
        }
    }
}
