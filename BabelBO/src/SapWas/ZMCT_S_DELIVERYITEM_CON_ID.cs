/*
 * Holds three text values, CONTAINERID, DELIVERY_NUMBER and ITEM_NUMBER, as a plain
 * XML-serializable record in the urn:sap-com:document:sap:rfc:functions type namespace, with no
 * logic beyond storing what it is given.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_DELIVERYITEM_CON_ID {
        
        /// <summary>
        /// XmlSerializer does not map private backing fields. Only the public properties become
        /// elements, each named exactly as its property because no ElementName is set.
        /// </summary>
        private string cONTAINERIDField;
        
        private string dELIVERY_NUMBERField;
        
        /// <summary>
        /// Kept as a string, so text such as "000010" keeps its leading zeros when it round-trips.
        /// </summary>
        private string iTEM_NUMBERField;
        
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
        public string ITEM_NUMBER {
            get {
                return this.iTEM_NUMBERField;
            }
            set {
                this.iTEM_NUMBERField = value;
            }
        }
    }
}
