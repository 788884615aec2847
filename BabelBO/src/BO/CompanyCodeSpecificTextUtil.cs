using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Holds the company-code texts grouped by TEXTID. It is shared through Instance and filled by
    /// Init.
    /// </summary>
    public class CompanyCodeSpecificTextUtil
    {
        #region control text Ids
        /// <summary>
        /// These must match the TEXTID values delivered by the server exactly.
        /// </summary>
        private const string fillingMedicalTextId = "FILLING_MED";
        private const string analysingTextId = "ANALYSIS";
        private const string companyNameTextId = "COMPANY_NAME";
        private const string printFooterTextId = "PRINT_FOOTER";
        private const string retestQaId = "RETEST_QA";
        #endregion control text Ids
        #region Preparation
        public static readonly CompanyCodeSpecificTextUtil Instance = new CompanyCodeSpecificTextUtil();
        #endregion Preparation
        #region Public properties
        /// <summary>
        /// Returns all text lines
        /// </summary>
        public ICollection<CompanyCodeSpecificTextLine> TextLines
        {
            get
            {
                // Builds a new read-only list on every call. Order follows dictionary enumeration,
                // then each text's own line order.
                List<CompanyCodeSpecificTextLine> lines = new List<CompanyCodeSpecificTextLine>();
                foreach (CompanyCodeSpecificText ccsText in this.texts.Values)
                {
                    lines.AddRange(ccsText.TextLines);
                }
                return lines.AsReadOnly();
            }
        }
        #endregion Public properties
        #region Dictioanry containing all texts
        private Dictionary<string, CompanyCodeSpecificText> texts = new Dictionary<string, CompanyCodeSpecificText>();

        /// <summary>
        /// Collects all text lines in into texts.
        /// </summary>
        /// <param name="textLines"></param>
        public void Init(ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] textLines)
        {
            // Replaces all previously loaded texts. Lines with the same TEXTID are collected into
            // one text in arrival order.
            this.texts = new Dictionary<string, CompanyCodeSpecificText>();
            foreach (ZMCT_S_SOAP_BUKRS_SPEC_TEXT textLine in textLines)
            {
                if (!this.texts.ContainsKey(textLine.TEXTID))
                {
                    this.texts.Add(textLine.TEXTID, new CompanyCodeSpecificText());
                }

                this.texts[textLine.TEXTID].AddLine(textLine);

            }
        }
        #endregion Dictioanry containing all texts
        #region GetText methods
        /// <summary>
        /// Returns formatted or unformatted text given by TextId in the current application language
        /// </summary>
        /// <param name="textId">Given TextId</param>
        /// <param name="formatted">Whether the text should be formatted</param>
        /// <returns>The text</returns>
        public string GetText(TextId textId, bool formatted)
        {
            // TwoLetterISOLanguageName is lower-case, for example "de" for German cultures.
            return this.GetText(textId, formatted, BabelContext.CultureInfo.TwoLetterISOLanguageName);
        }
        /// <summary>
        /// Returns formatted or unformatted text given by TextId and language
        /// </summary>
        /// <param name="textId">Given TextId</param>
        /// <param name="formatted">Whether the text should be formatted</param>
        /// <param name="language">2-Letter-code for the language</param>
        /// <returns>The text</returns>
        public string GetText(TextId textId, bool formatted, string language)
        {
            string sapTextId = this.GetSapTextId(textId);
            // Unmapped or unloaded ids return an empty string, never null.
            if (this.texts.ContainsKey(sapTextId))
            {
                return this.texts[sapTextId].GetText(language, formatted);
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion GetText methods
        #region Non-Public methods
        /// <summary>
        /// Retrieves the SAP-id for the given TextId
        /// </summary>
        /// <param name="textId"></param>
        /// <returns></returns>
        private string GetSapTextId(TextId textId)
        {
            // A new TextId member needs a case here; otherwise GetText finds no text for it.
            switch (textId)
            {
                case TextId.FillingMedical:
                    return CompanyCodeSpecificTextUtil.fillingMedicalTextId;
                case TextId.Analysis:
                    return CompanyCodeSpecificTextUtil.analysingTextId;
                case TextId.CompanyName:
                    return CompanyCodeSpecificTextUtil.companyNameTextId;
                case TextId.PrintFooter:
                    return CompanyCodeSpecificTextUtil.printFooterTextId;
                case TextId.RetestQa:
                    return CompanyCodeSpecificTextUtil.retestQaId;
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
