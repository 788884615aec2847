/*
 * Serves as the base for print layouts that are themselves ordered lists of PrintItem lines. A
 * derived layout implements FillWithContent to turn printable content into lines through AddLine,
 * AddText, InsertLine and LineFeed, and callers read them back through Items or GetItem. Page
 * geometry (lines per page, line length, horizontal offset) and the default font sit in protected
 * fields that derived layouts set. Country comes from the assigned CultureInfo through SetCountry,
 * so CultureInfo has to be set before that call. RemoveContent empties the list so the same layout
 * object can be filled again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Util;


namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Inheriting from List&lt;PrintItem&gt; makes the layout its own item store, so every list
    /// operation on it changes the printed lines directly.
    /// </summary>
    public abstract class APrintLayout : List<PrintItem>, IPrintLayout
    {
        #region fields
        protected static readonly ILogger log = LogManager.GetLogger();

        public const string countryBulgaria = "BULGARIA";
        protected const string countryFrance = "FRANCE";
        protected const string countryGermany = "GERMANY";
        protected const string countryUSA = "USA";

        protected string number = string.Empty;
        protected StringBuilder strBuffer = new StringBuilder();

        protected int hOffset = 32;
        /// <summary>
        /// Stays USA unless SetCountry finds a German, French or Bulgarian language code.
        /// </summary>
        protected string country = countryUSA;
        protected int signLeft_hOffset = 32;

        protected int signRight_hOffset = 500;

        private CultureInfo cultureInfo;

        private FontType defaultFontType;

        protected int labelSize;
        protected int linefeedsAtEnd;
        protected int lineLength;
        protected int linesPerPage;
        #endregion

        // IPrintLayout Members
        public abstract void FillWithContent(IPrintableContent content);

        // Properties
        public CultureInfo CultureInfo
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                cultureInfo = value;
            }
        }

        public string Number
        {
            get
            {
                return number;
            }
        }

        public List<PrintItem> Items
        {
            get
            {
                // Returns the layout itself, not a copy, so adding or removing through Items
                // alters the printed lines.
                return this;
            }
        }

        public virtual int LinesPerPage
        {
            get
            {
                return linesPerPage;
            }
        }

        public virtual int HorizontalOffset
        {
            get
            {
                return hOffset;
            }
        }

        public int LineLength
        {
            get
            {
                return lineLength;
            }
        }

        public string Country
        {
            get
            {
                return country;
            }
        }

        protected void SetCountry()
        {
            if (CultureInfo != null)
            {
                // Only the two-letter language is compared, so de-AT and de-DE both map to
                // Germany; any other language, such as en-GB, leaves the current country as it
                // was.
                if (CultureInfo.TwoLetterISOLanguageName.Equals("de"))
                {
                    country = countryGermany;
                }

                if (CultureInfo.TwoLetterISOLanguageName.Equals("fr"))
                {
                    country = countryFrance;
                }

                if (CultureInfo.TwoLetterISOLanguageName.Equals("bg"))
                {
                    country = countryBulgaria;
                }
            }
        }

        public virtual void RemoveContent()
        {
            this.Clear();
        }

        public virtual void AddLine(PrintItem item)
        {
            Add(item);
        }

        public void InsertLine(int index, PrintItem item)
        {
            Insert(index, item);
        }

        public virtual void AddText(string text)
        {
            Add(new PrintItem(text));
        }

        protected virtual void LineFeed()
        {
            // The blank line passes an empty string and LineLength to StringUtil.FillLeadingBlanks
            // and uses the default font, so LineLength and DefaultFontSize should be set before a
            // line feed is added.
            AddLine(new PrintItem(StringUtil.FillLeadingBlanks(string.Empty, LineLength), DefaultFontSize));
        }

        public PrintItem GetItem(int index)
        {
            // Walks the list counting positions until it reaches index; an index that is negative
            // or past the end yields null rather than the exception the list indexer would throw.
            int i = 0;
            foreach (PrintItem pi in this)
            {
                if (i == index)
                {
                    return pi;
                }
                i++;
            }
            return null;
        }

        public FontType DefaultFontSize
        {
            get { return defaultFontType; }
            set { defaultFontType = value; }
        }
    }
}
