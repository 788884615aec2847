using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Wraps ZMCT_S_SOAP_BUKRS_SPEC_TEXT for easy text retrieval
    /// </summary>
    public class CompanyCodeSpecificTextLine
    {
        /// <summary>
        /// Kept by reference. This class only exposes read-only views of its fields.
        /// </summary>
        ZMCT_S_SOAP_BUKRS_SPEC_TEXT textLine;
        public CompanyCodeSpecificTextLine(ZMCT_S_SOAP_BUKRS_SPEC_TEXT textLine)
        {
            this.textLine = textLine;
        }
        /// <summary>
        /// 2-Letter-code, e.g. DE, EN
        /// </summary>
        public string Language
        {
            get { return textLine.LANGUAGE; }
        }
        /// <summary>
        /// Unique id in the context of BUKRS
        /// </summary>
        public string TextId
        {
            get { return textLine.TEXTID; }
        }
        /// <summary>
        /// Line number of the corresponding line, for sorting text lines
        /// </summary>
        public string LineId
        {
            // Held as a string, so ordering by it is textual unless all values have equal width.
            // For example, "10" sorts before "2".
            get { return textLine.LINEID; }
        }
        /// <summary>
        /// Textual content of this line without formatting tags
        /// </summary>
        public string Text
        {
            get { return textLine.TEXT; }
        }
    }
}
