/*
 * Keeps the application's language table, read from an XML file. In that file, lang elements carry
 * text, culture and connector attributes, and an active element names the chosen language. The
 * constructor loads the file from GetConfigFile and writes a default file with seventeen languages
 * when it is missing. ReadNodes fills two dictionaries keyed by the text attribute: cultures and
 * backend connectors. If the first full read lacks any required key, the file is rewritten with
 * defaults and read again. Culture, connector and language-list lookups then use these
 * dictionaries, and setting ActiveLanguage writes the choice back to the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.IO;

namespace Vallalor.Babel.Config {

    public abstract class ALanguages : ILanguages {

        /// <summary>
        /// Name passed to CultureInfo when a requested language has no entry in cultures.
        /// </summary>
        protected const string defaultLanguage = "EN";

        #region languages' langCode
        //language codes
        private const string langDE = "DE";
        private const string langEN = "EN";
        private const string langCS = "CS";
        private const string langFR = "FR";
        private const string langHR = "HR";
        private const string langHU = "HU";
        private const string langIT = "IT";
        private const string langNL = "NL";
        private const string langPL = "PL";
        private const string langSK = "SK";
        private const string langSL = "SL";
        /// <summary>
        /// DE-AT and SR-LATN serve only as folder names; in the file and the dictionaries these
        /// languages are keyed AT and SR.
        /// </summary>
        private const string langDE_AT = "DE-AT";
        private const string langRO = "RO";
        private const string langES = "ES";
        private const string langSR = "SR-LATN";
        private const string langPT = "PT";
        private const string langBG = "BG";
        #endregion

        
        #region languages' text
        //language text
        private const string textDE = "DE";
        private const string textEN = "EN";
        private const string textCS = "CS";
        private const string textFR = "FR";
        private const string textHR = "HR";
        private const string textHU = "HU";
        private const string textIT = "IT";
        private const string textNL = "NL";
        private const string textPL = "PL";
        private const string textSK = "SK";
        private const string textSL = "SL";
        /// <summary>
        /// The text values are the dictionary keys. Only AT and SR differ from the language codes,
        /// and SH is the connector GetSapConnector returns for Serbian.
        /// </summary>
        private const string textDE_AT = "AT";
        private const string textRO = "RO";
        private const string textES = "ES";
        private const string textSR = "SR";
        private const string textSH = "SH";
        private const string textPT = "PT";
        private const string textBG = "BG";
        #endregion

        //attribute and node names
        protected static string nodeNameLang = "lang";
        protected static string nodeNameActive = "active";
        protected static string attributeText = "text";
        protected static string attributeCulture = "culture";
        protected static string attributeConnector = "connector";


        /// <summary>
        /// syncroot used for locking the access to the XmlDocument
        /// </summary>
        protected static object syncroot = new object();

        /// <summary>
        /// active language
        /// </summary>
        protected string activeLanguage;


        /// <summary>
        /// used to create an new XmlDocument
        /// </summary>
        /// <returns></returns>
        protected abstract string GetConfigFile();

        /// <summary>
        /// dictionary containing the different connector codes to be used by backend
        /// e. g. German => DE
        /// </summary>
        protected Dictionary<string, string> connectors = new Dictionary<string, string>();

        /// <summary>
        /// dictionary container the different culture codes
        /// e. g. German => de
        /// </summary>
        protected Dictionary<string,CultureInfo> cultures = new Dictionary<string, CultureInfo>();


        /// <summary>
        /// configPath
        /// </summary>
        protected string configPath = "Language";

        /// <summary>
        /// configName
        /// </summary>
        protected string configName = "ControlConfig.xml";

        /// <summary>
        /// Constructor
        /// </summary>
        protected ALanguages() {

            // XmlResolver is cleared so loading fetches no external resources such as DTDs.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try {
                // GetConfigFile is dispatched to the subclass before its constructor body runs, so
                // it must not rely on state set there. Only FileNotFoundException leads to a
                // default file; any other load error leaves the constructor.
                doc.Load(GetConfigFile());
            }
            catch (FileNotFoundException) {
                doc = CreateConfigFile();
            }

            XmlNodeList nodes = doc.ChildNodes;
            // The complete-list check is requested only at this top level; nested calls pass
            // false.
            ReadNodes(nodes, true);
        }

        /// <summary>
        /// Case-sensitive match against the language codes plus SR: "DE-AT", "SR-LATN" and "SR"
        /// pass, while "AT" and "de" do not.
        /// </summary>
        public static bool IsLanguageFolderName(string name) {
            return (name.Equals(langDE) || name.Equals(langEN)
                || name.Equals(langCS) || name.Equals(langFR)
                || name.Equals(langHR) || name.Equals(langHU)
                || name.Equals(langIT) || name.Equals(langNL)
                || name.Equals(langPL) || name.Equals(langSK)
                || name.Equals(langSL) || name.Equals(langDE_AT)
                || name.Equals(langRO) || name.Equals(langES)
                || name.Equals(langSR) || name.Equals(textSR)
                || name.Equals(langPT) || name.Equals(langBG));
        }

        /// <summary>
        /// Returns the CultureInfo member of the given language
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public CultureInfo GetCultureInfo(string language) {
            if (this.cultures.ContainsKey(language)) {
                // Builds a fresh CultureInfo from the stored one's name, so callers never share
                // the dictionary's instance. The lookup is case-sensitive, so "at" falls back to
                // EN while "AT" yields de-AT.
                return new CultureInfo(this.cultures[language].ToString());
            }  
            return new CultureInfo(defaultLanguage);
        }


        /// <summary>
        /// Returns the connector text for the given language
        /// </summary>
        /// <param name="isoLanguage"></param>
        /// <returns></returns>
        public string GetSapConnector(string isoLanguage) {
            // Ignores the connectors dictionary: "sr" and "SR-LATN" give "SH", and anything else
            // comes back uppercased, e.g. "de-at" gives "DE-AT".
            if (isoLanguage.ToUpper().Equals(langSR) 
                || isoLanguage.ToUpper().Equals(textSR)) {
                return textSH;
            } else {
                return isoLanguage.ToUpper();
            }
        }

        /// <summary>
        /// Creates a new config file containing all languages and saves it.
        /// </summary>
        /// <returns></returns>
        protected XmlDocument CreateConfigFile() {
            // Builds the default document in memory: root babel, then a languages element with
            // seventeen lang elements and the active element last. ReadNodes needs active last
            // because it resolves active against the languages already read.
            XmlDocument doc = new XmlDocument();

            XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", null, null);
            XmlElement root = doc.CreateElement("babel");
            XmlElement languages = doc.CreateElement("languages");

            XmlElement DE = doc.CreateElement(nodeNameLang);
            XmlElement EN = doc.CreateElement(nodeNameLang);
            XmlElement FR = doc.CreateElement(nodeNameLang);
            XmlElement IT = doc.CreateElement(nodeNameLang);
            XmlElement NL = doc.CreateElement(nodeNameLang);
            XmlElement AT = doc.CreateElement(nodeNameLang);
            XmlElement SK = doc.CreateElement(nodeNameLang);
            XmlElement HR = doc.CreateElement(nodeNameLang);
            XmlElement CS = doc.CreateElement(nodeNameLang);
            XmlElement PL = doc.CreateElement(nodeNameLang);
            XmlElement HU = doc.CreateElement(nodeNameLang);
            XmlElement SL = doc.CreateElement(nodeNameLang);
            XmlElement RO = doc.CreateElement(nodeNameLang);
            XmlElement ES = doc.CreateElement(nodeNameLang);
            XmlElement SR = doc.CreateElement(nodeNameLang);
            XmlElement PT = doc.CreateElement(nodeNameLang);
            XmlElement BG = doc.CreateElement(nodeNameLang);

            XmlElement active = doc.CreateElement(nodeNameActive);

            doc.AppendChild(xmlDeclaration);
            doc.AppendChild(root);
            root.AppendChild(languages);
            languages.AppendChild(DE);
            languages.AppendChild(EN);
            languages.AppendChild(FR);
            languages.AppendChild(IT);
            languages.AppendChild(NL);
            languages.AppendChild(AT);
            languages.AppendChild(SK);
            languages.AppendChild(HR);
            languages.AppendChild(CS);
            languages.AppendChild(PL);
            languages.AppendChild(HU);
            languages.AppendChild(SL);
            languages.AppendChild(RO);
            languages.AppendChild(ES);
            languages.AppendChild(SR);
            languages.AppendChild(PT);
            languages.AppendChild(BG);
            languages.AppendChild(active);

            // Setting the encoding after appending still takes effect, as the declaration is
            // written only by Save.
            xmlDeclaration.Encoding = "utf-8";

            SetXmlElementAttributes(DE, langDE, "de", "de");
            SetXmlElementAttributes(EN, langEN, "en", "en");
            SetXmlElementAttributes(FR, langFR, "fr", "fr");
            SetXmlElementAttributes(IT, langIT, "it", "it");
            SetXmlElementAttributes(NL, langNL, "nl", "nl");
            // AT uses culture de-at with connector de, and SR uses culture sr with connector sh;
            // every other connector equals its lowercase culture.
            SetXmlElementAttributes(AT, textDE_AT, "de-at", "de");
            SetXmlElementAttributes(SK, langSK, "sk", "sk");
            SetXmlElementAttributes(HR, langHR, "hr", "hr");
            SetXmlElementAttributes(CS, langCS, "cs", "cs");
            SetXmlElementAttributes(PL, langPL, "pl", "pl");
            SetXmlElementAttributes(HU, langHU, "hu", "hu");
            SetXmlElementAttributes(SL, langSL, "sl", "sl");
            SetXmlElementAttributes(RO, langRO, "ro", "ro");
            SetXmlElementAttributes(ES, langES, "es", "es");
            SetXmlElementAttributes(SR, textSR, "sr", "sh");
            SetXmlElementAttributes(PT, langPT, "pt", "pt");
            SetXmlElementAttributes(BG, langBG, "bg", "bg");

            // Keeps an active language already read from an incomplete file; on first creation
            // none is set, so DE is written.
            active.InnerText = activeLanguage != null ? activeLanguage : langDE;

            // Overwrites any existing file at the configured path.
            doc.Save(GetConfigFile());

            return doc;
        }

        private void SetXmlElementAttributes(XmlElement element, string text, 
                                             string culture, string connector) {

            element.SetAttribute(attributeText, text);
            element.SetAttribute(attributeCulture, culture);
            element.SetAttribute(attributeConnector, connector);
        }

        /// <summary>
        /// Reads the nodes of a language config file.
        /// </summary>
        /// <param name="nodes"></param>
        protected void ReadNodes(XmlNodeList nodes, bool checkListComplete) {
            foreach (XmlNode node in nodes) {
                if (node.Name.Equals(nodeNameLang)) {
                    // Every lang element needs all three attributes, and text values must be
                    // unique, because Dictionary.Add throws ArgumentException on a repeated key.
                    cultures.Add(node.Attributes[attributeText].Value,
                        new CultureInfo(node.Attributes[attributeCulture].Value));
                    connectors.Add(node.Attributes[attributeText].Value,
                        node.Attributes[attributeConnector].Value);
                }
                else if (node.Name.Equals(nodeNameActive)) {
                    // Tried as written, then uppercased. If neither matches, the first key the
                    // dictionary enumerates becomes active; with no keys read yet, the previous
                    // value stays.
                    if (this.cultures.ContainsKey(node.InnerText)) {
                        this.activeLanguage = node.InnerText;
                    } else if (this.cultures.ContainsKey(node.InnerText.ToUpper())) {
                        this.activeLanguage = node.InnerText.ToUpper();
                    }
                    else {
                        Dictionary<string,CultureInfo>.KeyCollection.Enumerator e = cultures.Keys.GetEnumerator();
                        if (e.MoveNext()) {
                            this.activeLanguage = e.Current;
                        }
                    }
                }
                // Recursion is depth-first, so lang elements must precede active in document order
                // for active to be checked against them.
                this.ReadNodes(node.ChildNodes, false);
            }

            //check if the node list is complete
            if(checkListComplete && !AllLanguagesAvailable()) {
                //if not create a new file...
                XmlDocument doc = CreateConfigFile();

                //...an reset all settings.
                cultures.Clear();
                connectors.Clear();
                XmlNodeList docNodes = doc.ChildNodes;
                // Rereading with false ends the cycle. For example, a file without BG and with
                // active FR is rewritten with all seventeen languages and active FR, then read
                // again.
                this.ReadNodes(docNodes, false);
            }
        }

        /// <summary>
        /// Searches depth-first and stops scanning a sibling list at its first active element,
        /// while active elements in other branches are still visited.
        /// </summary>
        protected void SetActiveLanguage(string lang, XmlNodeList nodes) {
            foreach (XmlNode node in nodes) {
                if (node.Name.Equals(nodeNameActive)) {
                    node.InnerText = lang;
                    break;
                } else {
                    this.SetActiveLanguage(lang, node.ChildNodes);
                }
            }
        }

        /// <summary>
        /// Checks the seventeen keys the default file writes, including AT and SR rather than the
        /// folder codes.
        /// </summary>
        protected bool AllLanguagesAvailable() {
            return (cultures.ContainsKey(langDE)
                 && cultures.ContainsKey(langEN)
                 && cultures.ContainsKey(langCS)
                 && cultures.ContainsKey(langFR)
                 && cultures.ContainsKey(langHR)
                 && cultures.ContainsKey(langHU)
                 && cultures.ContainsKey(langIT)
                 && cultures.ContainsKey(langNL)
                 && cultures.ContainsKey(langPL)
                 && cultures.ContainsKey(langSK)
                 && cultures.ContainsKey(langSL)
                 && cultures.ContainsKey(textDE_AT)
                 && cultures.ContainsKey(langRO)
                 && cultures.ContainsKey(langES)
                 && cultures.ContainsKey(textSR)
                 && cultures.ContainsKey(langPT)
                 && cultures.ContainsKey(langBG));
        }

        #region ILanguages Members

        /// <summary>
        /// Ruft alle verfuegbaren Sprachen ab.
        /// </summary>
        public List<string> Langs {
            get {
                    // Returns a new list each call, so callers can change it without touching the
                    // dictionary.
                    List<string> langs = new List<string>();
                    foreach (string lang in this.cultures.Keys) {
                        langs.Add(lang);
                    }
                    //The languages are added to  Dictionary during construction under not ordered manner
                    //to overcome this issue we will sort languages alphabetically before we return back
                    langs.Sort();
                return langs;
            }
        }

        /// <summary>
        /// Sets and gets the language for the UI.
        /// </summary>
        public String ActiveLanguage {
            get { return activeLanguage; }
            set {
                // The static lock serializes file rewrites across all instances; the getter reads
                // the field without it.
                lock(syncroot) {
                    // The value is stored before the file is read and is not checked against
                    // cultures.
                    this.activeLanguage = value;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // Reloads the current file from disk so only the active element changes; the
                    // rewrite is indented UTF-8.
                    doc.Load(GetConfigFile());
                    XmlNodeList nodes = doc.ChildNodes;

                    this.SetActiveLanguage(this.activeLanguage, nodes);

                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.Encoding = System.Text.Encoding.UTF8;

                    XmlWriter writer = XmlWriter.Create(GetConfigFile(), settings);
                    doc.WriteTo(writer);
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Ruft den Culture Member der aktuell gesetzen Sprache ab.
        /// </summary>
        public CultureInfo ActualCultureInfo {
            get {
                // An active language without a culture entry falls back to EN through
                // GetCultureInfo.
                return this.GetCultureInfo(this.activeLanguage);
            }
        }

        /// <summary>
        /// Ruft den vom SAP benoetigten Sprachcode ab.
        /// </summary>
        public string ActualConnector {
            // Reads the file's connector, so with active SR it returns "sh", unlike
            // GetSapConnector. A null or unknown active language makes the indexer throw.
            get { return this.connectors[this.activeLanguage]; }
        }
        #endregion

    }
}
