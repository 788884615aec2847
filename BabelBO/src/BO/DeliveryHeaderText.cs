using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Groups delivery header text lines by text id. Each id holds its lines in all languages.
    /// </summary>
    public class DeliveryHeaderText
    {
        /// <summary>
        /// Text IDs: the IDs of the delivey header texts
        /// </summary>
        Dictionary<string, DeliveryHeaderTextId> textIDs = new Dictionary<string, DeliveryHeaderTextId>();

        /// <summary>
        /// Returns all the text lines in all languages
        /// </summary>
        public List<DeliveryHeaderTextLine> AllLines
        {
            get
            {
                List<DeliveryHeaderTextLine> allLines = new List<DeliveryHeaderTextLine>();
                foreach (DeliveryHeaderTextId id in textIDs.Values)
                {
                    allLines.AddRange(id.AllLines);
                }
                return allLines;
            }
        }

        /// <summary>
        /// Initializes the text lines for an ID
        /// </summary>
        internal void InitLinesForNewId(string id, string language)
        {
            // Only the id's earlier lines in this language are discarded; its other languages stay.
            if (!textIDs.ContainsKey(id))
            {
                textIDs.Add(id, new DeliveryHeaderTextId());
            }
            else
            {
                textIDs[id].RemoveLanguage(language);
            }
        }

        public DeliveryHeaderText(List<DeliveryHeaderTextLine> textLines, string deliveryNumber)
        {
            BuildDictionary(textLines, deliveryNumber);
        }

        private void BuildDictionary(List<DeliveryHeaderTextLine> textLines, string deliveryNumber)
        {
            foreach (DeliveryHeaderTextLine line in textLines)
            {
                // Lines that belong to other deliveries are skipped.
                if (line.DeliveryNumber.Equals(deliveryNumber))
                {
                    if (!textIDs.ContainsKey(line.TextId))
                    {
                        textIDs.Add(line.TextId, new DeliveryHeaderTextId());
                    }
                    textIDs[line.TextId].AppendTextLine(line);
                }
            }
        }

        /// <summary>
        /// Returns all texts in all IDs for a certain language.
        /// </summary>
        /// <remarks>
        /// Pseudo language keys are ignored
        /// </remarks>
        public string GetText(string language)
        {
            StringBuilder b = new StringBuilder();
            foreach (DeliveryHeaderTextId id in textIDs.Values)
            {
                // Each id adds one text block followed by a line break, so an id without text in
                // that language still adds an empty line.
                b.AppendLine(id.GetText(language, true));
            }

            return b.ToString();
        }

        /// <summary>
        /// Returns all the text lines belonging to one specific ID
        /// </summary>
        public string GetTextForEdition(string id, string language)
        {
            if (String.IsNullOrEmpty(id) || !textIDs.ContainsKey(id))
            {
                return string.Empty;
            }

            // The dictionary entry is looked up through a linear search, although ContainsKey
            // above already proves the key is present.
            return textIDs.FirstOrDefault(i => i.Key.Equals(id)).Value.GetText(language, false);
        }

        public void SetText(string id, string language, string text)
        {

            // SetText replaces the text of this id in the given language only.
            InitLinesForNewId(id, language);

            // Create separate texts for each new-line in text
            string[] textLines = text.Split('\n');
            for (int i = 0; i < textLines.Length; i++)
            {
                AppendText(id, language, textLines[i], string.Empty, i + 1);
            }
        }

        /// <summary>
        /// Appends a text line to the DeliveryHeaderText object
        /// </summary>
        public void AppendText(string id, string language, string text, string deliveryNumber, int lineNumber)
        {
            // Empty lines are dropped, but their line numbers are still used up, so the numbering
            // can have gaps.
            if (String.IsNullOrEmpty(text))
            {
                return;
            }
            // The id must already exist in the dictionary, otherwise KeyNotFoundException is
            // thrown.
            textIDs[id].AppendTextLine(new DeliveryHeaderTextLine(deliveryNumber, id, BabelAppContext.BabelContext.Languages.GetSapConnector(language), lineNumber, text));
        }
    }
}
