/*
 * Holds one flat item record, twenty-one strings and one decimal declared here, for XmlSerializer
 * under the urn:sap-com:document:sap:rfc:functions namespace. Each property reads and writes only
 * its own private field, so values can be assigned in any order and none is derived from another.
 * Element names equal the property names and are written unqualified, so renaming a property or
 * changing its attribute changes the XML the record produces and accepts.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_GM_ITEM_SOAP {
        
        /// <summary>
        /// BATCH is free text. Null leaves the element out of the output, while an empty string
        /// writes an empty element.
        /// </summary>
        private string bATCHField;
        
        /// <summary>
        /// CONTAINERSTATUS is a string, so any status text is accepted and serialized without
        /// validation.
        /// </summary>
        private string cONTAINERSTATUSField;
        
        /// <summary>
        /// CORRESPONDING_MATNR, MATERIAL and MOVE_MAT are three separate fields, and setting one
        /// does not fill or compare the others.
        /// </summary>
        private string cORRESPONDING_MATNRField;
        
        /// <summary>
        /// COSTCENTER and GL_ACCOUNT are kept as text, so values with leading zeros, such as
        /// "0000400000", round-trip unchanged.
        /// </summary>
        private string cOSTCENTERField;
        
        /// <summary>
        /// ENTRY_QNT is the only decimal here. It cannot be null, so an unset quantity is 0 and is
        /// written as 0, which cannot be told apart from an explicit zero.
        /// </summary>
        private decimal eNTRY_QNTField;
        
        /// <summary>
        /// ENTRY_UOM is stored beside ENTRY_QNT, but nothing in this class converts or checks the
        /// quantity against it.
        /// </summary>
        private string eNTRY_UOMField;
        
        private string gL_ACCOUNTField;
        
        /// <summary>
        /// ITEM_NUMBER is text, so "0001" stays "0001" instead of becoming 1.
        /// </summary>
        private string iTEM_NUMBERField;
        
        private string mATERIALField;
        
        private string mOVE_MATField;
        
        /// <summary>
        /// MOVE_PLANT and MOVE_STLOC are independent of PLANT and STGE_LOC, and none is copied into
        /// another when set.
        /// </summary>
        private string mOVE_PLANTField;
        
        private string mOVE_STLOCField;
        
        /// <summary>
        /// MOVE_TYPE is free text. The class gives no meaning to its values and accepts any string.
        /// </summary>
        private string mOVE_TYPEField;
        
        /// <summary>
        /// ORDERID holds text and is not linked to SALES_ORD or any other order field in this
        /// class.
        /// </summary>
        private string oRDERIDField;
        
        /// <summary>
        /// PLANT and STGE_LOC are plain strings, and no pairing between them is checked here.
        /// </summary>
        private string pLANTField;
        
        /// <summary>
        /// SALES_ORD, S_ORD_ITEM and SPEC_STOCK are stored separately, with no rule here that one
        /// requires another.
        /// </summary>
        private string sALES_ORDField;
        
        private string sPEC_STOCKField;
        
        /// <summary>
        /// STCK_TYPE is a plain string with no check against allowed values.
        /// </summary>
        private string sTCK_TYPEField;
        
        private string sTGE_LOCField;
        
        private string s_ORD_ITEMField;
        
        /// <summary>
        /// UPDATEFLAG is a string rather than a bool, so any text is stored and sent. The class
        /// never reads it.
        /// </summary>
        private string uPDATEFLAGField;
        
        /// <summary>
        /// VENDOR is stored as assigned, and setters here never trim, pad or limit length.
        /// </summary>
        private string vENDORField;
        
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
        public string CORRESPONDING_MATNR {
            get {
                return this.cORRESPONDING_MATNRField;
            }
            set {
                this.cORRESPONDING_MATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COSTCENTER {
            get {
                return this.cOSTCENTERField;
            }
            set {
                this.cOSTCENTERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ENTRY_QNT {
            get {
                return this.eNTRY_QNTField;
            }
            set {
                // XmlConvert writes the decimal in invariant form, so 2.5 is written as 2.5 under
                // any thread culture. An empty or non-numeric element fails when deserializing.
                this.eNTRY_QNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ENTRY_UOM {
            get {
                return this.eNTRY_UOMField;
            }
            set {
                this.eNTRY_UOMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GL_ACCOUNT {
            get {
                return this.gL_ACCOUNTField;
            }
            set {
                this.gL_ACCOUNTField = value;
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
        public string MOVE_MAT {
            get {
                return this.mOVE_MATField;
            }
            set {
                this.mOVE_MATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVE_PLANT {
            get {
                return this.mOVE_PLANTField;
            }
            set {
                this.mOVE_PLANTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVE_STLOC {
            get {
                return this.mOVE_STLOCField;
            }
            set {
                this.mOVE_STLOCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVE_TYPE {
            get {
                return this.mOVE_TYPEField;
            }
            set {
                this.mOVE_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ORDERID {
            get {
                return this.oRDERIDField;
            }
            set {
                this.oRDERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PLANT {
            get {
                return this.pLANTField;
            }
            set {
                this.pLANTField = value;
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
        public string STCK_TYPE {
            get {
                return this.sTCK_TYPEField;
            }
            set {
                this.sTCK_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STGE_LOC {
            get {
                return this.sTGE_LOCField;
            }
            set {
                this.sTGE_LOCField = value;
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
        public string UPDATEFLAG {
            get {
                // Returns null when the element was absent on deserialization, because the
                // serializer only calls setters for elements present in the input.
                return this.uPDATEFLAGField;
            }
            set {
                this.uPDATEFLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VENDOR {
            get {
                return this.vENDORField;
            }
            set {
                this.vENDORField = value;
            }
        }
    }
}
