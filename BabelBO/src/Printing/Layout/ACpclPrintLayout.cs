using System;
using System.Text;

using Vallalor.Babel.BO;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Base of the delivery note layouts for CPCL label printers. A line is composed in strBuffer,
    /// which Flush fills with lineLength blanks: InsertAtLineIndex writes text over it from a
    /// column, InsertRightAlignedText so that it ends at the line end, and AddLine hands the line
    /// on and starts a blank one. Logo, barcodes and the e-signature are items of their own.
    /// CpclPrinter turns the items into CPCL commands ("T font size x y text" per line, "EG" for
    /// graphics, "B 128" for barcodes) under a "! 0 200 200 height 1" label header, ending with
    /// PRINT.
    /// </summary>
    public abstract class ACpclPrintLayout : ADeliveryPrintLayout
    {
        /// <summary>
        /// One signature line; a line holds the company's on the left and the customer's on the
        /// right, so it must stay shorter than half the line.
        /// </summary>
        protected const string signatureLine = "_________________________";

        /// <summary>
        /// The logo as a CPCL "EG" graphic: hex rows of messerLogoSize (width in bytes, height in
        /// dots), drawn at messerLogo_hOffset beside the delivery number barcode. The sources hold
        /// no logo bitmap, so the graphic is empty and prints nothing.
        /// </summary>
        protected string messerLogo = string.Empty;
        protected GraphicsSize messerLogoSize = new GraphicsSize(0, 0);
        protected int messerLogo_hOffset = 500;

        protected ACpclPrintLayout() : base()
        {
        }

        /// <summary>
        /// The layout instance is shared, so the lines of the previous fill are cleared first. The
        /// country follows the culture and chooses the printer's character set and the character
        /// replacement. The derived layouts add their lines after this.
        /// </summary>
        public override void FillWithContent(IPrintableContent content)
        {
            RemoveContent();
            SetCountry();
            Flush();
        }

        /// <summary>
        /// Every line is kept, also an empty one (it prints as a line feed and may be filled in
        /// later, e.g. a page number); the buffer is blank again afterwards.
        /// </summary>
        public override void AddLine(PrintItem item)
        {
            base.AddLine(item);
            Flush();
        }

        /// <summary>
        /// Adds the composed line in the default font.
        /// </summary>
        protected void AddLine()
        {
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
        }

        /// <summary>
        /// Resets the line to lineLength blanks.
        /// </summary>
        protected void Flush()
        {
            strBuffer = new StringBuilder(lineLength);
            strBuffer.Append(' ', lineLength);
        }

        /// <summary>
        /// Writes str over the line from column idx; text running past the line end is cut there.
        /// Null or empty text, or a column outside the line, leaves the line unchanged. With
        /// replaceIllegal the text is first made printable (ReplaceIllegalCharacters); text that
        /// already went through it must not be replaced twice.
        /// </summary>
        protected void InsertAtLineIndex(int idx, string str, bool replaceIllegal)
        {
            if (str == null || str.Length == 0 || idx < 0 || idx >= lineLength)
            {
                return;
            }

            if (replaceIllegal)
            {
                str = ReplaceIllegalCharacters(str);
            }

            if (idx + str.Length > lineLength)
            {
                str = str.Substring(0, lineLength - idx);
            }

            if (strBuffer.Length < lineLength)
            {
                strBuffer.Append(' ', lineLength - strBuffer.Length);
            }

            strBuffer.Remove(idx, str.Length);
            strBuffer.Insert(idx, str);
        }

        /// <summary>
        /// Writes str from column idx as it is.
        /// </summary>
        protected void InsertAtLineIndex(int idx, string str)
        {
            InsertAtLineIndex(idx, str, false);
        }

        /// <summary>
        /// Writes str at the start of the line, made printable.
        /// </summary>
        protected void InsertAtLineIndex(string str)
        {
            InsertAtLineIndex(0, str, true);
        }

        /// <summary>
        /// Writes str as it is so that it ends at the line end; a text longer than the line starts
        /// at column 0 and is cut.
        /// </summary>
        protected void InsertRightAlignedText(string str)
        {
            if (str != null)
            {
                InsertAtLineIndex(Math.Max(0, lineLength - str.Length), str, false);
            }
        }

        /// <summary>
        /// A whole quantity prints without decimals (3.000 as "3"), any other with its significant
        /// decimals (2.500 as "2.5").
        /// </summary>
        protected string QuantityToString(decimal quantity)
        {
            return StringUtil.QuantityCutZeroDecimals(quantity);
        }

        /// <summary>
        /// The delivery's free text, wrapped to the line length after a blank line. Nothing is
        /// printed when the text is empty or blank.
        /// </summary>
        protected void AddFreeText()
        {
            if (!string.IsNullOrWhiteSpace(delivery.FreeText))
            {
                LineFeed();
                AddMultiLineText(delivery.FreeText, lineLength);
            }
        }

        /// <summary>
        /// Leaves linefeeds blank lines for the signature. When the user prints e-signatures
        /// (DELIVER_PRINT_ESIGNATURE) and the customer signed this delivery, the captured signature
        /// is drawn on the customer's (right) side, followed by the recipient's name if
        /// printRecipientName is set. The next line overlaps the bottom of the image (VOffset), so
        /// a following signature line runs through it.
        /// </summary>
        protected void AddESignatureImage(int linefeeds, bool printRecipientName)
        {
            for (int i = 0; i < linefeeds; i++)
            {
                LineFeed();
            }

            IESignFactory eSignFactory = BabelAppContext.BabelContext.ESignFactory;

            if (session.User.ParameterActive(Parameter.DeliverPrintESignature) && eSignFactory.ESignatureExists(delivery.Number))
            {
                IESignature signature = eSignFactory.GetESignature(delivery.Number);

                Add(new PrintItem(signature.CpclString, new GraphicsSize(signature.Width, signature.Height), signRight_hOffset, signature.VOffset));

                if (printRecipientName)
                {
                    InsertRightAlignedText(ReplaceIllegalCharacters(PrintedRecipientName));
                    AddLine();
                }
            }
        }
    }
}
