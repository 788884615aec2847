/*
 * Prints an IPrintLayout on a printer reached through the native PSExternal call. Print first
 * walks the layout's text lines into chunks, each led by blank lines. A new chunk starts at the
 * first text line of each LinesPerPage window and wherever the font type changes. It then clears
 * the layout, sends setup strings and sends the chunks one by one, with a pause and a font switch
 * between them, stopping at the first send that returns nonzero. A final string is sent whether or
 * not sending stopped early.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Vallalor.Babel.Interface;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Printing.Printer.Type
{
    public class EpsonU590Fr : IPrinter
    {
        private static readonly Interface.ILogger log = LogManager.GetLogger();

        [DllImport("prtlib.dll", CharSet = CharSet.Auto)]
        private static extern int PSExternal(int commandNumber, string data);

        private const int freeLinesStart = 2;
        private const int freeLinesEnd = 4;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public string ControlCommand
        {
            get { return "0000S40"; }
        }

        /// <summary>
        /// Setting it always throws NotSupportedException, and there is no getter.
        /// </summary>
        public int Quantity
        {
            set
            {
                throw new NotSupportedException("not supported by printer command language");
            }
        }

        public void Print(IPrintLayout layout)
        {
            // Tracks which of the two size strings was last sent. It starts false, so Normal or
            // Small text on the first chunk sends no size string at all.
            bool fontSize = false;
            string endToken = "\n";

            PSExternal(261, ControlCommand);

            // for each pagebreak/font change we produce a new page
            List<StringBuilder> pages = new List<StringBuilder>();
            List<FontType> pageFonts = new List<FontType>();

            try
            {

                int from = 0;
                int to = layout.LinesPerPage;
                // Caps the first window at the item count. LinesPerPage 0 means one window over
                // all items: Count 5 gives to = 5 and a single pass.
                to = (0 < to && layout.Count > to) ? to : layout.Count;

                int lastLinebreak = 0;

                StringBuilder currentSb = null;
                FontType currentFont = layout.DefaultFontSize;
                do
                {
                    int linesOnThisPage = 0;
                    lastLinebreak = 0;
                    // Non-text items are skipped but still take a slot in the window, so a page
                    // may hold fewer than LinesPerPage text lines.
                    for (int i = from; i < to; i++)
                    {
                        if (layout.GetItem(i).IsText)
                        {
                            string content = layout.GetItem(i).Text;

                            // A new page starts at the first text line of each LinesPerPage
                            // window. The first page is padded with freeLinesStart blank lines
                            // and later pages with 6.
                            if (layout.LinesPerPage == 0 ? linesOnThisPage == 0 : ((linesOnThisPage - lastLinebreak) % layout.LinesPerPage) == 0)
                            {
                                currentSb = new StringBuilder();
                                pages.Add(currentSb);

                                currentFont = layout.GetItem(i).FontType;
                                pageFonts.Add(currentFont);

                                int max = (from == 0) ? freeLinesStart : 6;
                                for (int j = 0; j < max; j++)
                                {
                                    currentSb.Append(String.Empty);
                                    currentSb.Append(endToken);
                                }
                            }
                            else if (currentFont != layout.GetItem(i).FontType)
                            {
                                // A font change inside a window opens a new chunk, since each
                                // chunk is sent with a single font setting.
                                currentSb = new StringBuilder();
                                pages.Add(currentSb);

                                lastLinebreak = linesOnThisPage;
                                currentFont = layout.GetItem(i).FontType;
                                pageFonts.Add(currentFont);

                                for (int j = 0; j < 6; j++)
                                {
                                    currentSb.Append(String.Empty);
                                    currentSb.Append(endToken);
                                }
                            }

                            currentSb.Append(content);
                            currentSb.Append(endToken);
                            linesOnThisPage++;
                        }
                    }
                    from = to;
                    to = from + layout.LinesPerPage;
                }
                while (from < layout.Count);
            }
            catch (Exception ex)
            {
                // Errors here are only logged, and chunks built before the failure are still
                // printed below.
                log.Error("error while printing", ex);
            }

            // The layout is cleared whether or not chunking succeeded.
            layout.RemoveContent();

            PSExternal(266, "\u001Bc48");
            PSExternal(266, "\x1Bt\x13");

            int pageIndex = 0;
            foreach (StringBuilder sb in pages)
            {
                // Each chunk, the first included, waits 1200 ms before it is sent.
                Thread.Sleep(1200);
                // pageFonts and pages are filled in step, so pageIndex matches the current chunk.
                switch (pageFonts[pageIndex++])
                {
                    case FontType.Normal:
                    case FontType.Small:
                        if (fontSize) { PSExternal(266, "\x1B!\x00"); fontSize = false; }
                        break;
                    case FontType.Medium:
                    case FontType.Large:
                        if (!fontSize) { PSExternal(266, "\x1B!\x10"); fontSize = true; }
                        break;
                }
                int ret = PSExternal(266, sb.ToString());
                // A nonzero return shows the print error once and skips the remaining chunks; the
                // final string after the loop is still sent.
                if (ret != 0)
                {
                    log.Info("no printer available");
                    BabelContext.Dialog.Show(manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
                    break;
                }
            }
            PSExternal(266, "\x000C");
        }
    }
}
