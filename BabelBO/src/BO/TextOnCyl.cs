using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Represents a text that can be stamped on a cylinder, offered as a choice in master data
    /// maintenance.
    /// </summary>
    public class TextOnCyl
    {
        /// <summary>
        /// Text on cylinder as delivered by SAP
        /// </summary>
        private ZMCT_S_TEXTONCYL textOnCyl;

        /// <summary>
        /// constructor for type TextOnCyl
        /// </summary>
        /// <param name="textOnCyl"></param>
        public TextOnCyl(ZMCT_S_TEXTONCYL textOnCyl)
        {
            this.textOnCyl = textOnCyl;
        }

        /// <summary>
        /// Key of the text, stored on the container instead of the description.
        /// </summary>
        public string TextId
        {
            get { return this.textOnCyl.TEXTID; }
        }

        /// <summary>
        /// Text shown to the user.
        /// </summary>
        public string Description
        {
            get { return this.textOnCyl.DESCRIPTION; }
        }
    }
}
