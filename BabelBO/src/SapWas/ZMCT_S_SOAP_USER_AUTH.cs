/*
 * One authorisation row with a single TRANSACTION element. UserTransactions.Add turns each row
 * into a TransactionCode when the text matches a Transactions member name exactly, case included,
 * and skips the row otherwise.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_SOAP_USER_AUTH {
        
        private string tRANSACTIONField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TRANSACTION {
            get {
                return this.tRANSACTIONField;
            }
            set {
                this.tRANSACTIONField = value;
            }
        }
    }
}
