/*
 * Gathers company code specific text lines, keyed by language, and joins each language's lines two
 * ways: with newlines for formatted output and with spaces for unformatted output. Lookups map the
 * requested language through the SAP connector of the language registry, then take that language's
 * joined text. When the language is missing they fall back to the first language's text. An empty
 * string is returned when no lines exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Vallalor.Babel.BabelAppContext;

using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    public class CompanyCodeSpecificText {
        /// <summary>
        /// Keys are the lines' Language values; both dictionaries always receive the same keys
        /// together, so they stay in step.
        /// </summary>
        private Dictionary<string, StringBuilder> formattedTexts = new Dictionary<string, StringBuilder>();
        private Dictionary<string, StringBuilder> unformattedTexts = new Dictionary<string, StringBuilder>();
        private List<CompanyCodeSpecificTextLine> textLines = new List<CompanyCodeSpecificTextLine>();

        public ICollection<CompanyCodeSpecificTextLine> TextLines {
            // Callers get a read-only wrapper over the live list, so later AddLine calls are
            // visible through it.
            get { return textLines.AsReadOnly(); }
        }

        /// <summary>
        /// The fallback returns the first entry the Dictionary enumerates, and Dictionary does not
        /// guarantee which one that is.
        /// </summary>
        private string GetText(string language, Dictionary<string, StringBuilder> dict) {
            language = BabelContext.Languages.GetSapConnector(language);
            if (dict.ContainsKey(language))
                return dict[language].ToString();
            else {
                if (dict.Count > 0) {
                    foreach (StringBuilder builder in dict.Values)
                        return builder.ToString();
                }
            }

            return string.Empty;
        }

        public string GetText(string language, bool formatted) {
            if (!formatted) return GetText(language, unformattedTexts);
            return GetText(language, formattedTexts);
        }

        /// <summary>
        /// Lines "A" then "B" in the same language give "A\nB" as formatted text and "A B" as
        /// unformatted text.
        /// </summary>
        public void AddLine(ZMCT_S_SOAP_BUKRS_SPEC_TEXT textLine) {
            CompanyCodeSpecificTextLine line = new CompanyCodeSpecificTextLine(textLine);
            textLines.Add(line);

            if (!formattedTexts.ContainsKey(line.Language)) {
                formattedTexts.Add(line.Language, new StringBuilder());
                unformattedTexts.Add(line.Language, new StringBuilder());

                formattedTexts[line.Language].Append(line.Text);
                unformattedTexts[line.Language].Append(line.Text);
            } else {
                formattedTexts[line.Language].Append("\n").Append(line.Text);
                unformattedTexts[line.Language].Append(" ").Append(line.Text);
            }
        }
    }
}
