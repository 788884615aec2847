using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Interface;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Printing.Printer.Type
{
	/// <summary>
	/// Printer class for the EpsonU590 printer 
	/// Uses DLL prtlib.dll
	/// </summary>
	public class EpsonU590 : IPrinter
	{
		[DllImport("prtlib.dll", CharSet = CharSet.Auto)]
		private static extern int PSExternal(int commandNumber, string data);

		private IBabelResourceManager manager = BabelContext.BabelResourceManager;

		/// <summary>
		/// height for single character
		/// </summary>
		private const string commandSingleHeight = "\x1B!\x00";
		
		/// <summary>
        /// height for double character
		/// </summary>
		private const string commandDoubleHeight = "\x1B!\x10";

        /// <summary>
        /// Sends paper sensor activate command to printer
        /// </summary>
        private const string commandActivatePaperSensor = "\u001Bc48";

        /// <summary>
        /// Set the code page to Latin1 + Euro sign
        /// </summary>
        private const string commandCodePage858 = "\x1Bt\x13";

        /// <summary>
        /// Maximum number of lines sent in one print string
        /// </summary>
        private const int maxLines = 50;


		/// <summary>
		/// Printer control string
		/// </summary>
		public string ControlCommand
		{
			get
			{
				return "0000S40";
			}
		}
		private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
		/// Quantity of printing stickers
		/// </summary>
		public int Quantity
        {
            set { }
        }

		/// <summary>
		/// prinitng of content
		/// </summary>
		/// <param name="layout">Content</param>
		public void Print(IPrintLayout layout)
		{
            // Psion hardware prints through a serial connection loaded by reflection; all other
            // hardware uses prtlib.dll.
            if (BabelContext.HardwareType.IsPsion)
            {
                PrintPsion(layout);
                return;
            }
            PrintMotorola(layout);
		}

		private void PrintMotorola(IPrintLayout layout)
		{
            bool fontHeightDouble = false;
			
            string newLineChar = "\n";
			
            PSExternal(261, ControlCommand);

			// For a Motorola MC4590 the Option # "Emulation" must be set to ELTRON
			// or SCS and the LENGTH must be set to 1700 (the longest stream from
			// all present delivery types to print)
			List<StringBuilder> printStringList = new List<StringBuilder>();      // For Epson will contain max 50 lines
            List<FontType> fontTypeList = new List<FontType>();                    // For Epson

			try
			{
				
				// Get the number of user requested lines per page
				// If it is not defined then default to printing all lines
				int startPrintLines = 0;
				int endPrintLines = layout.LinesPerPage;
                // ensure we don't run over next
                endPrintLines = endPrintLines < layout.Count && endPrintLines > 0 ? endPrintLines : layout.Count;
				int mark = 0; // index in printStringList where a font change occurs

				StringBuilder sb = null;

				FontType lastFontSize = layout.DefaultFontSize;

				do
				{
					int currentRow = 0;
					mark = 0;
                    for(int lineNr = startPrintLines; lineNr < endPrintLines; lineNr++)
					{
                        if (layout.GetItem(lineNr).IsText)
						{
                            string currentLine = layout.GetItem(lineNr).Text;

							// get the font size for this (or next) line(s)                                                        
                            if ((currentRow - mark) % maxLines == 0)
                            {
                                sb = new StringBuilder();
                                printStringList.Add(sb);
                                lastFontSize = layout.GetItem(lineNr).FontType;
                                fontTypeList.Add(lastFontSize);
                            }
                            else
                            {
                                // A font change starts a new chunk and resets the 50-line count,
                                // so each chunk holds one font only.
                                if (lastFontSize != layout.GetItem(lineNr).FontType)
                                {
                                    sb = new StringBuilder();
                                    printStringList.Add(sb);
                                    mark = currentRow;
                                    lastFontSize = layout.GetItem(lineNr).FontType;
                                    fontTypeList.Add(lastFontSize);
                                }
                            }
							// start of a new print line               

							sb.Append(currentLine);
							sb.Append(newLineChar);
                            currentRow++;
						}
					}
					startPrintLines = endPrintLines;
                    // Later pages are not capped at Count, so a last partial page can read past
                    // the end. The exception is logged, and the chunks built so far are still
                    // printed.
                    endPrintLines = startPrintLines + layout.LinesPerPage;
				}
                while (startPrintLines < layout.Count);
			}
			catch (Exception ex)
			{
				log.Error("error while printing (Motorola)", ex);
			}
			finally
			{
				// The content is cleared even after an error, so a failed layout cannot be
				// reprinted.
				layout.RemoveContent();
			}

			// Motorola
			PSExternal(266, commandActivatePaperSensor);
            PSExternal(266, commandCodePage858);
            PSExternal(266, commandSingleHeight);

            int printItemNr = 0;
            foreach (StringBuilder printString in printStringList)
            {
                // Epson U590 printer seemed to work better if we pause beforehand
                System.Threading.Thread.Sleep(1200);

                // Normal and Small map to single height, and Medium and Large to double height.
                // The command is sent only when the height changes.
                switch (fontTypeList[printItemNr++])
                {
                    case FontType.Normal:
                    case FontType.Small:
                        if (fontHeightDouble)
                        {
                            PSExternal(266, commandSingleHeight);
                            fontHeightDouble = false;
                        }
                        break;
                    case FontType.Medium:
                    case FontType.Large:
                        if (!fontHeightDouble)
                        {
                            PSExternal(266, commandDoubleHeight);
                            fontHeightDouble = true;
                        }
                        break;
                }
                

                int retval = PSExternal(266, printString.ToString());

                if (retval != 0)
                {
                    log.Info("no printer available");
                    BabelContext.Dialog.Show(this.manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
                    // The first failed chunk stops printing, but the reset to single height and
                    // the form feed below are still sent.
                    break;
                }
            }
            PSExternal(266, commandSingleHeight);
            PSExternal(266, "\x0C");
		}
        private void PrintPsion(IPrintLayout layout)
        {

            // added psion com port printing
            IPrinterConnection printerConn = null;
            bool fontHeight = false;

            try
            {
                // The Psion serial printer is loaded by name from the PsionControls assembly, so
                // that assembly is needed only on Psion devices.
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load("PsionControls");
                
                printerConn = asm.CreateInstance("Vallalor.Babel.Printing.Printer.PsionSerial2PosPrinter") as IPrinterConnection;
                
                // If the type is not found, printerConn is null and this throws. The catch block
                // then shows the print error message.
                printerConn.Init(BabelSession.Instance.User.ComPort);

                //start of printing
                int j = layout.LinesPerPage;
                for (int i = 0; i < layout.Count; i++)
                {
                    PrintItem pi = layout.GetItem(i);
                    if (!pi.IsText) { continue; }
                    if (fontHeight && (pi.FontType.Equals(FontType.Small) || pi.FontType.Equals(FontType.Normal)))
                    {
                        printerConn.WriteLine(commandSingleHeight);
                        fontHeight = false;
                    }
                    else if ((!fontHeight) && (pi.FontType.Equals(FontType.Medium) || pi.FontType.Equals(FontType.Large)))
                    {
                        printerConn.WriteLine(commandDoubleHeight);
                        fontHeight = true;
                    }
                    printerConn.WriteLine(pi.Text);
                }
                printerConn.WriteLine(commandSingleHeight);

                // No paper is ejected for an empty layout.
                if (layout.Count > 0)
                {
                    printerConn.EjectPaper(); // eject the paper				
                }
            }
            catch (Exception ex)
            {
                log.Error("error while printing (Psion)", ex);
                BabelContext.Dialog.Show(this.manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
            }
            finally
            {
                layout.RemoveContent();
                // The COM port is closed even after a failure, once the connection object exists.
                if (printerConn != null) printerConn.CloseComPort();
            }
        }
	}
}
