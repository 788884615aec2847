/*
 * Groups delivery header text lines by language and joins one language's lines into a text, one
 * line each.
 */
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO {
  public class DeliveryHeaderTextId {
    #region Fields
    private Dictionary<string, List<DeliveryHeaderTextLine>> languageDict = new Dictionary<string, List<DeliveryHeaderTextLine>>();
    #endregion

    #region Properties
    public List<DeliveryHeaderTextLine> AllLines {
      get {
        List<DeliveryHeaderTextLine> allLines = new List<DeliveryHeaderTextLine>();

        foreach (var lang in this.languageDict.Values)
          allLines.AddRange(lang);

        return allLines;
      }
    }
    #endregion
    #region Methods
    /// <summary>
    /// The key is the line's Language as given, while RemoveLanguage and GetText map their argument
    /// through GetSapConnector. Lookups match only if the stored Language equals that mapped value.
    /// </summary>
    public void AppendTextLine(DeliveryHeaderTextLine textLine) {
      if (!this.languageDict.ContainsKey(textLine.Language))
        this.languageDict.Add(textLine.Language, new List<DeliveryHeaderTextLine>());

      this.languageDict[textLine.Language].Add(textLine);
    }

    public void RemoveLanguage(string language) {
      this.languageDict.Remove(BabelContext.Languages.GetSapConnector(language));
    }

    public string GetText(string language, bool canReturnOtherLanguage) {
      language = BabelContext.Languages.GetSapConnector(language);

      if (this.languageDict.ContainsKey(language))
        return this.BuildText(this.languageDict[language]);
      else if (this.languageDict.Count > 0) {
        // The loop returns on its first pass, giving whichever language the dictionary enumerates
        // first.
        if (canReturnOtherLanguage) {
          foreach (var lang in this.languageDict.Values)
            return this.BuildText(lang);
        }
      }

      // Returned when the dictionary is empty, or when the language is missing and no other
      // language is allowed.
      return string.Empty;
    }
    #endregion
    #region Helper-Methods
    /// <summary>
    /// AppendLine adds a line terminator after every line, including the last.
    /// </summary>
    private string BuildText(List<DeliveryHeaderTextLine> lineList) {
      StringBuilder builder = new StringBuilder();
      foreach (var line in lineList)
        builder.AppendLine(line.Text);

      return builder.ToString();
    }
    #endregion
  }
}
