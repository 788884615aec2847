/*
 * Holds one record of four text values and a small signed error code, read and written by
 * XmlSerializer under the type namespace given in XmlType. Each public property reads and writes
 * one private field with no checks or conversion. The serializer sets the fields while reading
 * elements and reads them back while writing. Instances share no state and need no call order.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class ZMCT_S_INVENTORYITEM_CONTAINER {
        
        /// <summary>
        /// String fields start as null. Because IsNullable is left false, the serializer omits a
        /// null property's element instead of writing it empty.
        /// </summary>
        private string cONTAINERIDField;
        
        /// <summary>
        /// ERRORCODE is an sbyte, so an unset instance holds 0 and can never be null. Element text
        /// outside -128 to 127, such as 200, fails to parse and makes deserialization throw rather
        /// than wrap around.
        /// </summary>
        private sbyte eRRORCODEField;
        
        private string iTEMField;
        
        private string mOVEMENTSTATUSField;
        
        private string pHYSINVENTORYField;
        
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
        public sbyte ERRORCODE {
            get {
                return this.eRRORCODEField;
            }
            set {
                this.eRRORCODEField = value;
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
        public string MOVEMENTSTATUS {
            get {
                return this.mOVEMENTSTATUSField;
            }
            set {
                this.mOVEMENTSTATUSField = value;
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
    }
}
