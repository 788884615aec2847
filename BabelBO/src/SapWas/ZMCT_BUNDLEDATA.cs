/*
 * Holds one record of eleven string values plus an int and a decimal, which XmlSerializer maps to
 * and from XML in the urn:sap-com:document:sap:rfc:functions namespace. Each public property reads
 * and writes one private field directly, with no checks, trimming or conversion. Child elements
 * are written unqualified, so their names carry no namespace of their own. FILLCOUNTER and
 * TIMESTAMP are value types, and each has an XmlIgnore'd Specified flag. The serializer uses that
 * flag to decide whether to write the element, and sets it when the element is read.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_BUNDLEDATA {
        
        /// <summary>
        /// XmlSerializer works through the public properties and not these private fields. Renaming
        /// a field changes no XML. Renaming a property changes its element name, because no
        /// ElementName is given.
        /// </summary>
        private string mANDTField;
        
        private string cONTAINERIDField;
        
        private string bATCHNUMBERField;
        
        /// <summary>
        /// BESTBEFOREDATE, like NEXTIMPDATE, is kept as a string. Whatever text the element holds
        /// is stored as it is, with no date parsing or format check, so callers that need a date
        /// value must parse it themselves.
        /// </summary>
        private string bESTBEFOREDATEField;
        
        private string cLAIMLABELField;
        
        private string sTAMPEDFORField;
        
        private string tOXICField;
        
        private string nEXTIMPDATEField;
        
        private string tEXTONCYLField;
        
        private string vALVESERNUMBERField;
        
        /// <summary>
        /// Unlike the string fields, FILLCOUNTER is an int. When reading, the element text must
        /// parse as an xs:int within Int32 range, or XmlSerializer.Deserialize throws an
        /// InvalidOperationException.
        /// </summary>
        private int fILLCOUNTERField;
        
        /// <summary>
        /// This flag defaults to false. A new instance writes no FILLCOUNTER element until the flag
        /// is set, even when FILLCOUNTER holds a non-zero value.
        /// </summary>
        private bool fILLCOUNTERFieldSpecified;
        
        private string iMEIField;
        
        /// <summary>
        /// A decimal keeps the element's digits exactly, where a double would round them. The
        /// element text must be a valid xs:decimal for deserialization to succeed.
        /// </summary>
        private decimal tIMESTAMPField;
        
        private bool tIMESTAMPFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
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
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFOREDATE {
            get {
                return this.bESTBEFOREDATEField;
            }
            set {
                this.bESTBEFOREDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CLAIMLABEL {
            get {
                return this.cLAIMLABELField;
            }
            set {
                this.cLAIMLABELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STAMPEDFOR {
            get {
                return this.sTAMPEDFORField;
            }
            set {
                this.sTAMPEDFORField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TOXIC {
            get {
                return this.tOXICField;
            }
            set {
                this.tOXICField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NEXTIMPDATE {
            get {
                return this.nEXTIMPDATEField;
            }
            set {
                this.nEXTIMPDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXTONCYL {
            get {
                return this.tEXTONCYLField;
            }
            set {
                this.tEXTONCYLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VALVESERNUMBER {
            get {
                return this.vALVESERNUMBERField;
            }
            set {
                this.vALVESERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FILLCOUNTER {
            get {
                // This returns 0 when the element was absent, so check FILLCOUNTERSpecified to
                // tell a missing value from a real zero. For example, no element gives 0 and
                // false, while <FILLCOUNTER>0</FILLCOUNTER> gives 0 and true.
                return this.fILLCOUNTERField;
            }
            set {
                this.fILLCOUNTERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FILLCOUNTERSpecified {
            get {
                return this.fILLCOUNTERFieldSpecified;
            }
            set {
                // XmlSerializer sets this to true when it reads a FILLCOUNTER element. Callers
                // building XML must set it themselves after assigning FILLCOUNTER.
                this.fILLCOUNTERFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IMEI {
            get {
                return this.iMEIField;
            }
            set {
                // A null IMEI is left out of the output rather than written as an empty element,
                // and the same holds for every string property here.
                this.iMEIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                // Assigning TIMESTAMP alone does not put it in the XML. With TIMESTAMP = 5 and
                // TIMESTAMPSpecified still false, the element is omitted, and a reader of that XML
                // gets 0.
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TIMESTAMPSpecified {
            get {
                return this.tIMESTAMPFieldSpecified;
            }
            set {
                this.tIMESTAMPFieldSpecified = value;
            }
        }
    }
}
