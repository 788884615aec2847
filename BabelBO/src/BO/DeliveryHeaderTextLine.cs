using System;

namespace Vallalor.Babel.BO
{
    #region class DeliveryHeaderTextLines

    /// <summary>
    /// Holds one text line of the delivery header.
    /// Previously, a text line was just a string. Due to special formats inside the string, this was no suitable way to save the 
    /// string in the database. Therefore we created this class.
    /// </summary>
    public class DeliveryHeaderTextLine
    {
        #region private fields
        /// <summary>
        /// Starts at -1 rather than 0 until a key is set through Oid.
        /// </summary>
        private long oid = -1;
        private string deliveryNumber;
        private string textId; 
        private string language;
        private int lineNumber;
        private string text;
        /// <summary>
        /// The three markers are removed only by exact, case-sensitive match, so "&lt;h&gt;" or any
        /// other tag stays in the text.
        /// </summary>
        private const string formatBold = "<H>";
        private const string formatUnderline = "<U>";
        private const string formatClosingTag = "</>";
        #endregion

        #region public methods

        /// <summary>
        /// Creates a new instance of <see cref="DeliveryHeaderTextLine"/>
        /// </summary>
        /// <param name="deliveryNumber"><see cref="DeliveryNumber"/></param>
        /// <param name="textId"><see cref="TextId"/></param>
        /// <param name="language"><see cref="Language"/></param>
        /// <param name="lineNumber"><see cref="LineNumber"/></param>
        /// <param name="text"><see cref="Text"/></param>
        public DeliveryHeaderTextLine(string deliveryNumber, string textId, string language, int lineNumber, string text)
        {
            this.deliveryNumber = deliveryNumber;               // SalesOrderDeliveryHeader.SalesOrderDeliveryNumber
            this.textId = textId;                               // SalesOrderDeliveryTextLines.Container.TextId
            this.language = language;                           // SalesOrderDeliveryTextLines.Container.Language
            this.lineNumber = lineNumber;                       // SalesOrderDeliveryTextLines.Container.Items[INT].LineNumber
            // Markers are stripped here as well as in the Text setter, so stored text never keeps
            // them. text must not be null, because Replace is called on it.
            this.text = RemoveTextLineFormat(text);    // SalesOrderDeliveryTextLines.Container.Items[INT].Text (removed format)
        }

        /// <summary>
        /// Creates a new instance of <see cref="DeliveryHeaderTextLine"/>
        /// </summary>
        public DeliveryHeaderTextLine()
        {

        }

        /// <summary>
        /// Primary key of <see cref="DeliveryHeaderTextLine"/>
        /// </summary>
        public long Oid
        {
            get
            {
                return oid;
            }
            set
            {
                oid = value;
            }
        }

        /// <summary>
        /// Mapping for SalesOrderDeliveryHeader.SalesOrderDeliveryNumber
        /// </summary>
        public string DeliveryNumber
        {
            get
            {
                return deliveryNumber;
            }
            set
            {
                deliveryNumber = value;
            }
        }

        /// <summary>
        /// Mapping for SalesOrderDeliveryTextLines.Container.TextId
        /// </summary>
        public string TextId
        {
            get
            {
                return textId;
            }
            set
            {
                textId = value;
            }
        }
        
       /// <summary>
       /// Mapping for SalesOrderDeliveryTextLines.Container.Language
       /// </summary>
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }
        /// <summary>
        /// Mapping for SalesOrderDeliveryTextLines.Container.Items[INT].LineNumber
        /// </summary>
        public int LineNumber
        {
            get
            {
                return lineNumber;
            }
            set
            {
                lineNumber = value;
            }
        }

        /// <summary>
        /// Mapping for SalesOrderDeliveryTextLines.Container.Items[INT].Text;
        /// Save opreation removes automatically the text line format
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Reading Text back never returns the assigned markers. The parameterless
                // constructor leaves text null until this setter runs.
                text = RemoveTextLineFormat(value);
            }
        }

        private string RemoveTextLineFormat(string text)
        {
            // Example: "<H>Danger</> <U>keep upright</>" becomes "Danger keep upright"; every
            // occurrence is removed wherever it appears.
            return text.Replace(formatBold, string.Empty).Replace(formatUnderline, string.Empty).Replace(formatClosingTag, string.Empty);
        }
        #endregion
    }
    #endregion

}
