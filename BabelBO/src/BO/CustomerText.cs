using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A CustomerText encapsulates a customer text-object from the SAP-system.   
    /// </summary>
    public class CustomerText {
        private string language;
        /// <summary>
        /// The ids and lines are stored as passed in, without copying or checking for null. A null
        /// array makes the enumerations throw.
        /// </summary>
        private ZMCT_S_TEXTID_DESCRIPTION[] ids;
        private ZMCT_S_TEXTLINE[] lines;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="lines"></param>
        /// <param name="language"></param>
        public CustomerText(ZMCT_S_TEXTID_DESCRIPTION[] ids, ZMCT_S_TEXTLINE[] lines, string language) {
            this.language = language;
            this.ids = ids;
            this.lines = lines;
        }

        /// <summary>
        /// Return the language of the textid-description
        /// </summary>
        public string Language {
            get { return this.language; }
        }

        /// <summary>
        /// Return all present text-ids.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ComboBoxItem> GetTextIds() {
            // This runs lazily, so the ids array is read when the caller enumerates, not when this
            // method is called.
            foreach (ZMCT_S_TEXTID_DESCRIPTION textId in ids) {
                yield return new ComboBoxItem(textId.TEXT_ID, textId.TDTEXT);
            }
        }

        /// <summary>
        /// Return all text-lines for the given text-id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IEnumerable<DeliveryHeaderTextLine> GetLines(string id) {
            // The id must not be null. Lines whose TextId is null would throw here, because Equals
            // is called on the line's own id.
            return GetLines().Where(t => t.TextId.Equals(id));            
        }

        /// <summary>
        /// Return all text-lines.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DeliveryHeaderTextLine> GetLines() {
            foreach (ZMCT_S_TEXTLINE line in lines) {
                // Every line is given an empty first argument. The language comes from each line,
                // not from this object's Language.
                yield return new DeliveryHeaderTextLine(String.Empty, line.TEXT_ID, line.LANGUAGE, line.LINE_NUMBER, line.LINE_TEXT);
            }
        }

    }
}
