using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Interface;
using System.Text;
using System.Runtime.InteropServices;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Printing.Printer.Type
{
    /// <summary>
    /// Printer class for the ZebraTlp2844 printer 
    /// Uses DLL prtlib.dll
    /// </summary>
    public class ZebraTlp2844 : IPrinter
    {
        /// <summary>
        /// Command 261 sets the printer control string, and command 266 sends raw data. A non-zero
        /// return from 266 is treated as a failure.
        /// </summary>
        [DllImport("prtlib.dll", CharSet = CharSet.Auto)]
        private static extern int PSExternal(int commandNumber, String data);

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        /// <summary>
        /// Printer control string
        /// </summary>
		public string ControlCommand
		{
			get
			{
				return "0000E10";
			}
		}
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Quantity of printing stickers
        /// </summary>
        private int quantity = 1;
        /// <summary>
        /// Quantity of printing stickers
        /// </summary>
        public int Quantity
        {
            set { quantity = value; }
        }

        /// <summary>
        /// prinitng of content
        /// </summary>
        /// <param name="layout">Content</param>
        public void Print(IPrintLayout layout)
        {
            string newLineChar = "\n";
            int lotSize = 10;
            bool error = false;

            // The control command is sent before any data, so the connection is configured before
            // the label stream.
            PSExternal(261, ControlCommand);


            string printCoding = GetEncoding();

            string printStream;
            // "N" clears the image buffer before the text commands. "P1" at the end prints a
            // single copy of each label stream.
            printStream = "N" + newLineChar;


            // For the ZebraTLP 2844-Z the Option # "Emulation" must be set to ZPL, do not use ELTRON
            // or SCS (Shell Choice Switch on Psion 5MX does not work with this Zebra printer)
            string printStringTicket = string.Empty;
            string printStringRestTicket = string.Empty;

            string textCommand = "A";
            int x_pos = 50;
            try
            {
                int defaultLineHeight = 20;
                int y_pos = 20;
                string paramDelimiter = ",";
                string fontMultiplicationString = "1,1";

                for (int i = 0; i < layout.Count; i++)
                {
                    // lineHeight starts from the constant defaultLineHeight of 20 for every item and
                    // is changed only by font, so each step is 15, 20 or 35 dots.
                    int lineHeight = defaultLineHeight;

                    string fontNumber = "1";

                    switch (layout.GetItem(i).FontType)
                    {
                        case FontType.Normal:
                            fontNumber = "3";
                            fontMultiplicationString = "1,1";
                            break;
                        case FontType.Small:
                            lineHeight -= 5;
                            fontNumber = "2";
                            fontMultiplicationString = "1,1";
                            break;
                        case FontType.Large:
                            lineHeight += 15;
                            fontNumber = "4";
                            fontMultiplicationString = "2,2";
                            break;
                        case FontType.Medium:
                            fontNumber = "3";
                            fontMultiplicationString = "1,1";
                            break;
                    }
                    string textContent = layout.GetItem(i).Text;
                    // Each line becomes an EPL text command: A x, y, rotation 0, font,
                    // multipliers, N, "text". The y value grows by the step of the line before it.
                    printStream = printStream + textCommand + x_pos + paramDelimiter + y_pos + paramDelimiter + "0" +
                        paramDelimiter + fontNumber + paramDelimiter + fontMultiplicationString +
                        paramDelimiter + "N" + ",\"" + textContent + "\"" + "\n";


                    // Example: a Normal line at y=20 moves the next line to y=40, and a following
                    // Large line is drawn at y=40, moving the next to y=75.
                    y_pos += lineHeight;
                }

                printStream = printStream + "P1" + "\n";

            }
            catch (Exception ex)
            {
                log.Error("error while printing", ex);
            }

            // TLP 2844 SIP
            PSExternal(266, "\r\nN\r\n" + printCoding + "\r\nD15\r\n");

            // The copies are sent in lots of 10. A full lot is built once and sent quantity/10
            // times, and the remainder is sent as a single stream.
            if (this.quantity / lotSize > 0)
            {
                for (int j = 0; j < lotSize; j++)
                {
                    printStringTicket += printStream;
                }
            }
            // Example: a quantity of 23 sends the 10-copy stream twice, then a 3-copy stream.
            for (int j = 0; j < (this.quantity % lotSize); j++)
            {
                printStringRestTicket += printStream;
            }

            // delay till the printer is ready to accept a new transmission
            System.Threading.Thread.Sleep(3200);

            // A failed lot stops the remaining lots, and the remainder is skipped.
            for (int i = 0; i < (this.quantity / lotSize); i++)
            {
                int retval = PSExternal(266, printStringTicket);
                if (retval != 0)
                {
                    error = true;
                    break;
                }

                // delay till the printer is ready to accept a new transmission
                // this value is fixed here, because sometimes the user should enter a tracking number.
                // he takes this time to think.
                System.Threading.Thread.Sleep(10000);
            }

            if (!error)
            {
                // This is empty when the quantity is a multiple of 10, so nothing extra is sent.
                if (!printStringRestTicket.Equals(string.Empty))
                {
                    int retval = PSExternal(266, printStringRestTicket);
                    if (retval != 0)
                    {
                        error = true;
                    }
                }
            }

            if (error)
            {
                log.Info("no printer available");
                BabelContext.Dialog.Show(this.manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
            }
        }

       
        /// <summary>
        /// Reference: Programming Manual Zebra_ID_and_ZPL_Programming_Principles_manual_P1010017_Ver_7
        /// Return country specific code page
        /// </summary>
        /// <returns>code page parameter</returns>
        protected string GetEncoding()
        {
            // An unlisted language gets the same code page as English.
            string languageCode = BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpperInvariant();

            switch (languageCode)
            {
                case "DE":
                    return "I8,B,049" + "\r\n";
                case "PL":
                    return "I8,B,044" + "\r\n";
                case "FI":
                    return "I8,B,358" + "\r\n";
                case "FR":
                    return "I8,B,033" + "\r\n";
                case "SK":
                    return "I8,B,044" + "\r\n";
                case "EN":
                    return "I8,B,044" + "\r\n";
                case "HU":
                    return "I8,B,044" + "\r\n";
                case "HR":
                    return "I8,B,044" + "\r\n";
                case "IT":
                    return "I8,B,039" + "\r\n";
                case "NL":
                    return "I8,B,031" + "\r\n";
                case "CS":
                    return "I8,B,044" + "\r\n";
                default:
                    return "I8,B,044" + "\r\n";
            }
        }
    }
}
