/*
 * Holds one flat record of ten strings and one decimal, declared here, for XmlSerializer under the
 * urn:sap-com:document:sap:rfc:functions namespace. Each property stores and returns only its own
 * private field, so there is no shared state, no required order of assignment and no value derived
 * from another.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_INVENTORYITEM {
        
        /// <summary>
        /// String fields start null. The serializer omits null elements on output and leaves a
        /// field null when its element is missing on input.
        /// </summary>
        private string bATCHField;
        
        /// <summary>
        /// CONTAINERSTATUS and STOCK_TYPE accept any text, and no check against allowed values is
        /// made here.
        /// </summary>
        private string cONTAINERSTATUSField;
        
        /// <summary>
        /// ITEM and PHYSINVENTORY stay text, so leading zeros, as in "001", survive the round trip.
        /// </summary>
        private string iTEMField;
        
        private string mATERIALField;
        
        private string pHYSINVENTORYField;
        
        /// <summary>
        /// QUANTITY cannot be null, so an unset count is 0 and is written as 0. A reader cannot
        /// tell a missing count from a real zero.
        /// </summary>
        private decimal qUANTITYField;
        
        /// <summary>
        /// SALES_ORD, S_ORD_ITEM and SPEC_STOCK are stored independently, with no rule tying one to
        /// another.
        /// </summary>
        private string sALES_ORDField;
        
        private string sPEC_STOCKField;
        
        private string sTOCK_TYPEField;
        
        private string s_ORD_ITEMField;
        
        /// <summary>
        /// ZERO_COUNT is a separate string with no link to QUANTITY. Setting QUANTITY to 0 does not
        /// set it, and setting it does not clear QUANTITY.
        /// </summary>
        private string zERO_COUNTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCH {
            get {
                return this.bATCHField;
            }
            set {
                this.bATCHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERSTATUS {
            get {
                return this.cONTAINERSTATUSField;
            }
            set {
                this.cONTAINERSTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM {
            get {
                return this.iTEMField;
            }
            set {
                this.iTEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATERIAL {
            get {
                return this.mATERIALField;
            }
            set {
                this.mATERIALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PHYSINVENTORY {
            get {
                return this.pHYSINVENTORYField;
            }
            set {
                this.pHYSINVENTORYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                // No range check applies, so a negative QUANTITY such as -3 is stored and
                // serialized as -3. XmlConvert writes it in invariant form whatever the culture.
                this.qUANTITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SALES_ORD {
            get {
                return this.sALES_ORDField;
            }
            set {
                this.sALES_ORDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SPEC_STOCK {
            get {
                return this.sPEC_STOCKField;
            }
            set {
                this.sPEC_STOCKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STOCK_TYPE {
            get {
                return this.sTOCK_TYPEField;
            }
            set {
                this.sTOCK_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string S_ORD_ITEM {
            get {
                return this.s_ORD_ITEMField;
            }
            set {
                this.s_ORD_ITEMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZERO_COUNT {
            get {
                // Returns the stored text unchanged. An empty string assigned here is serialized
                // as an empty element, unlike null, which is left out.
                return this.zERO_COUNTField;
            }
            set {
                this.zERO_COUNTField = value;
            }
        }
    }
}
