/*
 * Plain data class for one record in the XML namespace urn:sap-com:document:sap:rfc:functions,
 * read and written by XmlSerializer. Every property is a string that stores and returns its
 * private field unchanged, so no Specified flags are needed: a property is written when non-null
 * and omitted when null. Values that look numeric, such as MEAN_VALUE and the limit fields, are
 * also held as text and never parsed here.
 */
using System.Xml.Serialization;

namespace Vallalor.Babel.SapWas {

    /// <summary>
    /// The type namespace governs the class; the debugger steps over its accessors and design tools
    /// open it in code view.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ZMCT_S_INSPCHAR_VALUE {
        
        /// <summary>
        /// Fields start as null, so a freshly created record serializes with no child elements at
        /// all.
        /// </summary>
        private string iNSPOPERField;
        
        private string mSTR_CHARField;
        
        private string mEAN_VALUEField;
        
        private string cONTAINERNUMBField;
        
        private string cHAR_DESCRField;
        
        private string cHAR_TYPEField;
        
        private string oBLIGATORYField;
        
        private string sINGLE_RESField;
        
        private string uP_TOL_LMTField;
        
        private string lW_TOL_LMTField;
        
        private string mEAS_UNITField;
        
        private string dEFAULT_VALUEField;
        
        private string uP_PLS_LMTField;
        
        private string lW_PLS_LMTField;
        
        private string cHAR_ATTRField;

        /// <summary>
        /// Unqualified form writes each element without a namespace, named exactly as its property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INSPOPER {
            get {
                return this.iNSPOPERField;
            }
            set {
                this.iNSPOPERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MSTR_CHAR {
            get {
                return this.mSTR_CHARField;
            }
            set {
                this.mSTR_CHARField = value;
            }
        }
        
        /// <summary>
        /// MEAN_VALUE is text: a value such as "1.5" passes through as the same string, and
        /// comparing or converting it is left to callers; an empty string still produces an empty
        /// element while null produces none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MEAN_VALUE {
            get {
                return this.mEAN_VALUEField;
            }
            set {
                this.mEAN_VALUEField = value;
            }
        }
        
        /// <summary>
        /// CONTAINERNUMB is an independent string; nothing in this class checks it against any
        /// container.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERNUMB {
            get {
                return this.cONTAINERNUMBField;
            }
            set {
                this.cONTAINERNUMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CHAR_DESCR {
            get {
                return this.cHAR_DESCRField;
            }
            set {
                this.cHAR_DESCRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CHAR_TYPE {
            get {
                return this.cHAR_TYPEField;
            }
            set {
                this.cHAR_TYPEField = value;
            }
        }
        
        /// <summary>
        /// OBLIGATORY and SINGLE_RES are strings, not booleans, so any text is accepted and no flag
        /// value is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OBLIGATORY {
            get {
                return this.oBLIGATORYField;
            }
            set {
                this.oBLIGATORYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SINGLE_RES {
            get {
                return this.sINGLE_RESField;
            }
            set {
                this.sINGLE_RESField = value;
            }
        }
        
        /// <summary>
        /// UP_TOL_LMT, LW_TOL_LMT, UP_PLS_LMT and LW_PLS_LMT are four separate strings; the class
        /// neither compares them nor checks that any is numeric.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UP_TOL_LMT {
            get {
                return this.uP_TOL_LMTField;
            }
            set {
                this.uP_TOL_LMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LW_TOL_LMT {
            get {
                return this.lW_TOL_LMTField;
            }
            set {
                this.lW_TOL_LMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MEAS_UNIT {
            get {
                return this.mEAS_UNITField;
            }
            set {
                this.mEAS_UNITField = value;
            }
        }
        
        /// <summary>
        /// DEFAULT_VALUE is not applied to MEAN_VALUE or any other property; it is stored and
        /// returned like the rest.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DEFAULT_VALUE {
            get {
                return this.dEFAULT_VALUEField;
            }
            set {
                this.dEFAULT_VALUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UP_PLS_LMT {
            get {
                return this.uP_PLS_LMTField;
            }
            set {
                this.uP_PLS_LMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LW_PLS_LMT {
            get {
                return this.lW_PLS_LMTField;
            }
            set {
                this.lW_PLS_LMTField = value;
            }
        }
        
        /// <summary>
        /// CHAR_ATTR, like CHAR_DESCR and CHAR_TYPE, is free text with no length or value check.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CHAR_ATTR {
            get {
                return this.cHAR_ATTRField;
            }
            set {
                this.cHAR_ATTRField = value;
            }
        }
    }
}
