/*
 * Rewrites a print layout in place into CPCL command lines and then hands it to the serial-port
 * base printer. Convert2Cpcl picks font settings by country, resets the offsets, copies the
 * original items, clears the layout and rebuilds it by sending each item to the graphics, barcode
 * or text helper. Every helper calls CheckLabelSize before it writes, so a label that would grow
 * to labelSize is closed first. EndLabel then inserts that label's header at lastLabelEnd, because
 * only then is its final height in actualOffset known. The helpers share actualOffset as the
 * running vertical position, and lastLabelEnd as the index where the current label starts.
 */
using System;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Printing.Printer.Type
{
    public class CpclPrinter : SerialPortPrinter
    {
        #region constants
        /// <summary>
        /// Vertical advance in dots for a normal line; linefeedHuge is used for large fonts.
        /// </summary>
        protected static int linefeed = 24;
        protected static int linefeedHuge = 48;
        private const string commandStart = "!";
        private const string commandDelimiter = " ";
        public const string commandTerminate = "PRINT";
        private const string commandForm = "FORM";
        private const string commandText = "T";
        private const string commandMultiLine = "ML";
        private const string commandEndMultiLine = "ENDML";
        private const string commandBarcode = "B";
        private const string commandGraphics = "EG";
        private const string commandCountry = "COUNTRY";
        private const string commandUtilities = "UTILITIES";
        private const string commandSetFf = "SETFF";
        protected static string defaultFont = "7";
        protected const string countryFrance = "FRANCE";
        protected const string countryGermany = "GERMANY";
        protected const string countryUSA = "USA";
        protected const string countryBulgaria = "BULGARIA";
        protected static string bulgarianFont = "Cyrill01.cpf";
        protected static int defaultFontSizeBig = 1;
        protected static int bulgarianFontSizeBig = 0;
        private const string barcodeType39 = "39";
        private const string barcodeType128 = "128";
        private const string barcodeWidth = "1";
        private const string barcodeRatio = "2";
        private const string unitInDots = "IN-DOTS";
        private const string unitInMillimeters = "IN-MILLIMETERS";
        private const string resolution = "200";
        /// <summary>
        /// Passed to SETFF by SetFf when a form feed is requested.
        /// </summary>
        private const string formFeedValue = "300 2.5";
        #endregion constants

        #region fields
        private IPrintLayout layout;
        /// <summary>
        /// Vertical position of the next element inside the current label; it becomes the label
        /// height in the header.
        /// </summary>
        private int actualOffset;
        /// <summary>
        /// Index in the layout where the current label's lines begin, so EndLabel knows where its
        /// header goes.
        /// </summary>
        private int lastLabelEnd;
        private int completeOffset;
        /// <summary>
        /// Never assigned here, so it stays 0 unless something else sets it.
        /// </summary>
        protected int fontSizeSmall;
        protected int labelSize = 52354;
        protected string usedFont = defaultFont;
        protected int fontSizeBig = defaultFontSizeBig;
        /// <summary>
        /// Dots added to a line's y so its underscore line sits slightly lower than the text.
        /// </summary>
        protected int underlineOffset = 2;
        #endregion fields

        #region print methods
        #region public print methods
        public override void Print(IPrintLayout layout)
        {
            // The conversion must run first, because base.Print receives the same layout object
            // that Convert2Cpcl has rebuilt.
            Convert2Cpcl(layout);
            base.Print(layout);
        }
        #endregion public print methods
        
        #region private print methods
        private void Convert2Cpcl(IPrintLayout layout)
        {
            // For Bulgaria, text uses the Cyrillic font file at size 0; for every other country,
            // font 7 at size 1.
            if (layout.Country.Equals(countryBulgaria))
            {
                usedFont = bulgarianFont;
                fontSizeBig = bulgarianFontSizeBig;
            }
            else
            {
                usedFont = defaultFont;
                fontSizeBig = defaultFontSizeBig;
            }

            // Resetting these lets one printer instance convert several layouts in a row.
            completeOffset = 0;
            actualOffset = 0;
            lastLabelEnd = 0;

            this.layout = layout;            
            // The items are copied before RemoveContent, so the loop reads the original items
            // while the helpers append commands to the now empty layout.
            PrintItem[] items = this.layout.Items.ToArray();
            this.layout.RemoveContent();

            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].IsGraphics)
                {
                    AddGraphics(items[i].GraphicsSize, items[i].Text, items[i].HOffset, items[i].VOffset);
                }
                else if (items[i].IsBarcode)
                {
                    AddBarcode(items[i].Text, items[i].BarcodeHeight, items[i].HOffset, items[i].VOffset);
                }
                else
                {
                    AddLine(items[i]);
                }
            }

            // Closes the last label; whether the form-feed setup is added depends on the user's
            // OFFLINE_PRINT_FORM_FEED parameter.
            EndLabel(0, 1, BabelSession.Instance.User.ParameterActive("OFFLINE_PRINT_FORM_FEED"));
        }

        /// <summary>
        /// Maps the item's FontType to a size and advance: large variants use fontSizeBig and 48
        /// dots, normal ones use fontSizeSmall and 24 dots. Underlined variants also add a second
        /// underscore line.
        /// </summary>
        private void AddLine(PrintItem item)
        {
            if (item != null)
            {
                // Text that is empty or only whitespace emits no command and only advances the
                // position by one normal line.
                if (item.Text.Trim().Length > 0)
                {
                    if (FontType.Large.Equals(item.FontType))
                    {
                        AddText(item.Text, usedFont, fontSizeBig, layout.HorizontalOffset, linefeedHuge);
                    }
                    else if (FontType.LargeUnderlined.Equals(item.FontType))
                    {
                        AddUnderlinedText(item.Text, usedFont, fontSizeBig, layout.HorizontalOffset, linefeedHuge, false);
                    }
                    else if (FontType.NormalUnderlined.Equals(item.FontType))
                    {                        
                        AddUnderlinedText(item.Text, usedFont, fontSizeSmall, layout.HorizontalOffset, linefeed, false);
                    }
                    else if (FontType.LargeUnderlinedCompletely.Equals(item.FontType))
                    {
                        AddUnderlinedText(item.Text, usedFont, fontSizeBig, layout.HorizontalOffset, linefeedHuge, true);
                    }
                    else if (FontType.NormalUnderlinedCompletely.Equals(item.FontType))
                    {
                        AddUnderlinedText(item.Text, usedFont, fontSizeSmall, layout.HorizontalOffset, linefeed, true);
                    }
                    else
                    {                        
                        AddText(item.Text, usedFont, fontSizeSmall, layout.HorizontalOffset, linefeed);
                    }
                }
                else
                {
                    LineFeed();
                }
            }
        }

        /// <summary>
        /// Closes the current label and starts a new one at y 0 when adding offset would reach or
        /// pass labelSize. For example, if actualOffset is 52340, a 24-dot line gives 52364, so
        /// that line opens a new label.
        /// </summary>
        private void CheckLabelSize(int offset)
        {
            if ((actualOffset + offset) >= labelSize)
            {
                EndLabel(0, 1, false);
                actualOffset = 0;
            }
        }

        /// <summary>
        /// Each InsertLine goes to the same index, so the lines end up in reverse order of the
        /// calls: "! offset 200 200 height qty", then IN-DOTS, then COUNTRY. For example, offset 0,
        /// actualOffset 96 and qty 1 give "! 0 200 200 96 1". PRINT closes the label. lastLabelEnd
        /// then moves past it, so the next header lands after this label.
        /// </summary>
        protected void EndLabel(int offset, int qty, bool performFormFeed)
        {
            layout.InsertLine(lastLabelEnd, new PrintItem(commandCountry + commandDelimiter + layout.Country));
            layout.InsertLine(lastLabelEnd, new PrintItem(unitInDots));
            layout.InsertLine(lastLabelEnd, new PrintItem(commandStart + commandDelimiter + offset.ToString() + commandDelimiter + resolution + commandDelimiter + resolution + commandDelimiter + actualOffset.ToString() + commandDelimiter + qty.ToString()));

            if (performFormFeed)
            {
                // SetFf inserts at index 0 of the whole layout, so the form-feed setup precedes
                // every label, not only this one.
                SetFf(formFeedValue);
                layout.AddText(commandForm);
            }
            layout.AddText(commandTerminate);

            lastLabelEnd = layout.Items.Count;
            completeOffset += actualOffset;
        }

        protected void AddText(string text, string font, int size, int hOffset, int vOffset)
        {
            // The check comes before writing, so the line is placed at y 0 of a fresh label
            // instead of overflowing the old one.
            CheckLabelSize(vOffset);
            layout.AddText(commandText + commandDelimiter + font + commandDelimiter + size.ToString() + commandDelimiter + hOffset.ToString() + commandDelimiter + actualOffset.ToString() + commandDelimiter + text);
            actualOffset += vOffset;
        }

        protected void AddUnderlinedText(string text, string font, int size, int hOffset, int vOffset, bool completely)
        {
            // AddText has already advanced actualOffset, so actualOffset - vOffset below is the y
            // of the text just written.
            AddText(text, font, size, hOffset, vOffset);

            char[] originalChars = text.ToCharArray();

            for (int i = 0; i < originalChars.Length; i++)
            {
                // With completely set, spaces are underlined too. For example, "Ab c" becomes "__
                // _" normally and "____" when completely is true.
                if (completely || (!originalChars[i].Equals(' ')))
                {
                    originalChars[i] = '_';
                }
            }

            // This line is not checked against labelSize and does not move actualOffset. For
            // example, text written at y 48 with vOffset 24 gives an underline at 48 + 2 = 50.
            layout.AddText(commandText + commandDelimiter + font + commandDelimiter + size.ToString() + commandDelimiter + hOffset.ToString() + commandDelimiter + (actualOffset - vOffset + underlineOffset).ToString() + commandDelimiter + new string(originalChars));
        }

        protected void AddGraphics(GraphicsSize size, string graphics, int hOffset, int vOffset)
        {
            CheckLabelSize(vOffset);
            // Writes an EG command with width, height, x, current y and the graphics data, then
            // advances by the item's vOffset.
            layout.AddText(commandGraphics + commandDelimiter + size.Width.ToString() + commandDelimiter + size.Height.ToString() + commandDelimiter + hOffset.ToString() + commandDelimiter + actualOffset.ToString() + commandDelimiter + graphics);
            actualOffset += vOffset;
        }

        protected void LineFeed()
        {
            // Only moves the position; no command is written for an empty line.
            CheckLabelSize(linefeed);
            actualOffset += linefeed;
        }

        /// <summary>
        /// Inserted lines end up in the order "! UTILITIES", IN-MILLIMETERS, "SETFF 300 2.5",
        /// PRINT, as a separate utility block at the start of the layout.
        /// </summary>
        protected void SetFf(string formFeed)
        {
            layout.InsertLine(0, new PrintItem(commandTerminate));
            layout.InsertLine(0, new PrintItem(commandSetFf + commandDelimiter + formFeed));
            layout.InsertLine(0, new PrintItem(unitInMillimeters));
            layout.InsertLine(0, new PrintItem(commandStart + commandDelimiter + commandUtilities));
        }

        protected void AddBarcode(string barcode, int height, int hOffset, int vOffset)
        {
            CheckLabelSize(vOffset);
            // Always emits a Code 128 barcode with module width 1 and ratio 2; barcodeType39 is
            // not used here.
            layout.AddText(commandBarcode + commandDelimiter + barcodeType128 + commandDelimiter + barcodeWidth + commandDelimiter + barcodeRatio + commandDelimiter + height.ToString() + commandDelimiter + hOffset.ToString() + commandDelimiter + actualOffset.ToString() + commandDelimiter + barcode);
            actualOffset += vOffset;
        }
        #endregion private print methods
        #endregion print methods

        #region properties
        /// <summary>
        /// Exposes the normal line advance of 24 dots to other code, for example layout builders.
        /// </summary>
        public static int LineFeedNormal
        {
            get { return linefeed; }
        }

        public static int LineFeedHuge
        {
            get { return linefeedHuge; }
        }
        #endregion
    }
}
