/*
 * Groups four strings, MATNR, WERKS, LGORT and CHARG, into one XmlSerializer record with
 * unqualified elements in the urn:sap-com:document:sap:rfc:functions namespace. Each property
 * reads and writes its own field directly, with no checks and no link to the others.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_MAT_BATCH {
        
        /// <summary>
        /// With no value-type members, there are no Specified flags here. An element is omitted
        /// exactly when its string is null.
        /// </summary>
        private string mATNRField;
        
        private string wERKSField;
        
        private string lGORTField;
        
        /// <summary>
        /// CHARG is set on its own. Nothing requires MATNR, WERKS or LGORT to be filled first.
        /// </summary>
        private string cHARGField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR {
            get {
                return this.mATNRField;
            }
            set {
                this.mATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WERKS {
            get {
                return this.wERKSField;
            }
            set {
                this.wERKSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LGORT {
            get {
                return this.lGORTField;
            }
            set {
                this.lGORTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CHARG {
            get {
                return this.cHARGField;
            }
            set {
                this.cHARGField = value;
            }
        }
    }
}
