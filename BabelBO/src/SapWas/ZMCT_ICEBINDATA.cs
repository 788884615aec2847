/*
 * Holds one record of twelve values that XmlSerializer maps to and from XML, with the type placed
 * in the "urn:sap-com:document:sap:rfc:functions" namespace. Each public property reads and writes
 * only its own private backing field, with no check, conversion or side effect, so whatever a
 * caller or the deserializer stores comes back unchanged. Ten of the values are strings, including
 * the four whose names end in DATE, while ACTUALAMOUNT is a decimal and FILLCOUNTER an int.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_ICEBINDATA {
        
        /// <summary>
        /// Every string field starts as null. XmlSerializer leaves out the element for a null
        /// string when writing, and a missing element leaves the field null on read, so here null
        /// and absent mean the same thing.
        /// </summary>
        private string cONTAINERIDField;
        
        private string mANDTField;
        
        private string bATCHNUMBERField;
        
        private string cLAIMLABELField;
        
        private string cONTENTMATNRField;
        
        /// <summary>
        /// ACTUALAMOUNT is a value type that defaults to 0 and is always written, so a document
        /// without the element reads back as 0 and a real zero looks the same. Decimals are written
        /// in invariant culture with their scale kept, so 12.50m becomes "12.50".
        /// </summary>
        private decimal aCTUALAMOUNTField;
        
        /// <summary>
        /// AMOUNTUNIT is stored on its own and nothing ties it to ACTUALAMOUNT, so a caller that
        /// changes one must keep the other consistent itself.
        /// </summary>
        private string aMOUNTUNITField;
        
        /// <summary>
        /// The date values are kept as raw text, not DateTime. No parsing or format check happens
        /// here, so a malformed date only shows up where other code converts it.
        /// </summary>
        private string bESTBEFOREDATEField;
        
        private string cLEANDATEField;
        
        private string nEXTIMPDATEField;
        
        private string fILLDATEField;
        
        /// <summary>
        /// FILLCOUNTER defaults to 0 and is always serialized, like ACTUALAMOUNT. Non-numeric text
        /// in either element makes deserialization throw an InvalidOperationException rather than
        /// leaving 0.
        /// </summary>
        private int fILLCOUNTERField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            // Form Unqualified writes the element without a namespace even though the type has
            // one. The element name is the property name as spelled, so renaming a property
            // changes the XML it reads and writes.
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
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
        public string CONTENTMATNR {
            get {
                return this.cONTENTMATNRField;
            }
            set {
                this.cONTENTMATNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ACTUALAMOUNT {
            get {
                return this.aCTUALAMOUNTField;
            }
            set {
                this.aCTUALAMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AMOUNTUNIT {
            get {
                return this.aMOUNTUNITField;
            }
            set {
                this.aMOUNTUNITField = value;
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
        public string CLEANDATE {
            get {
                return this.cLEANDATEField;
            }
            set {
                this.cLEANDATEField = value;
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
        public string FILLDATE {
            get {
                return this.fILLDATEField;
            }
            set {
                this.fILLDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FILLCOUNTER {
            get {
                return this.fILLCOUNTERField;
            }
            set {
                // Any int is accepted here, zero and negatives included. No range is enforced.
                this.fILLCOUNTERField = value;
            }
        }
    }
}
