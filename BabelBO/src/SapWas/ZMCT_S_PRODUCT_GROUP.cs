/*
 * Holds one group record of four strings in the urn:sap-com:document:sap:rfc:functions namespace,
 * mapped by XmlSerializer to unqualified elements named after the properties; the accessors only
 * read and write their backing fields.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_PRODUCT_GROUP {
        
        private string bATCH_TERMField;
        
        private string dESCRIPTIONField;
        
        private string lANGUAGEField;
        
        /// <summary>
        /// Same element name as in ZMCT_S_PRODUCT; since the classes hold no references to each
        /// other, relating a group to products means comparing this text outside them.
        /// </summary>
        private string zZ_PRODUField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCH_TERM {
            get {
                return this.bATCH_TERMField;
            }
            set {
                this.bATCH_TERMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LANGUAGE {
            get {
                return this.lANGUAGEField;
            }
            set {
                // Not checked against any list of values; while null, the LANGUAGE element is left
                // out of the serialized output.
                this.lANGUAGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ_PRODU {
            get {
                return this.zZ_PRODUField;
            }
            set {
                this.zZ_PRODUField = value;
            }
        }
    }
}
