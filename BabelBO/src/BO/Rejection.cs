using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Rejection reason of a delivery (printed on the calling card), with one description per
    /// language.
    /// </summary>
    public class Rejection : IMultipleChoiceItem
    {
        private string augru;

        /// <summary>
        /// Reason text keyed by SAP language.
        /// </summary>
        private Dictionary<string, string> descriptions = new Dictionary<string, string>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rejection">first row of the reason; further languages come by AddDescription</param>
        public Rejection(ZMCT_S_REJECTION rejection)
        {
            this.augru = rejection.AUGRU;
            AddDescription(rejection.LANGUAGE, rejection.REASON);
        }

        /// <summary>
        /// Augru
        /// </summary>
        public string Augru
        {
            get { return this.augru; }
        }

        public Dictionary<string, string> Descriptions
        {
            get { return this.descriptions; }
        }

        public void AddDescription(string language, string reason)
        {
            // A later entry for the same language replaces the earlier one.
            this.descriptions[language] = reason;
        }

        public string GetDescription(string lang)
        {
            // The language is mapped to its SAP language key before lookup.
            string sapLang = BabelAppContext.BabelContext.Languages.GetSapConnector(lang);
            if (descriptions.ContainsKey(sapLang))
            {
                return descriptions[sapLang];
            }
            // Without the requested language the first stored entry is used.
            foreach (string reason in descriptions.Values)
            {
                return reason;
            }
            return string.Empty;
        }

        public string GetDescription()
        {
            return GetDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceText
        {
            get { return this.Augru + " - " + this.GetDescription(); }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceTextLineSeparated
        {
            get { return this.Augru + " - " + this.GetDescription(); }
        }

        public override string ToString()
        {
            return this.GetDescription();
        }
    }
}
