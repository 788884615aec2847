/*
 * Keeps one printer object per type key and picks the one to use for delivery documents and the
 * one for batch labels from the logged-in user's settings. The table is filled once by the private
 * constructor of the single Instance. Both getters read it with the Dictionary indexer, which
 * throws KeyNotFoundException when the configured type has no entry.
 */
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.Printing.Printer.Type;

namespace Vallalor.Babel.Printing.Printer
{
    public class PrinterFactory
    {
        public static readonly PrinterFactory Instance = new PrinterFactory();

        /// <summary>
        /// The session reference is read once when Instance is created and is reused by both
        /// getters.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        private Dictionary<string, IPrinter> printers = new Dictionary<string, IPrinter>();

        public const string ZebraTlp2844    = "ZEBRA_TLP2844";
        public const string EpsonU590       = "EPSON_U590";
        public const string EpsonU590Fr     = "EPSON_U590_FR";
        public const string ZebraRw420      = "ZEBRA_RW420";
        public const string ZebraCameo3     = "ZEBRA_CAMEO3";
        public const string FilePrinter     = "FILEPRINTER";
        public const string SerialPrinter   = "SERIAL_PRINTER";
        public const string StarDp8340      = "STAR_DP8340";

        private PrinterFactory()
        {
            printers.Add(ZebraTlp2844, new ZebraTlp2844());
            printers.Add(EpsonU590, new EpsonU590());
            printers.Add(EpsonU590Fr, new EpsonU590Fr());
            printers.Add(ZebraRw420, new CpclPrinter());
            printers.Add(ZebraCameo3, new ZebraCameo3());
            printers.Add(FilePrinter, new FilePrinter());
            printers.Add(SerialPrinter, new SerialPortPrinter());
            printers.Add(StarDp8340, new StarDp8340());
        }

        public IPrinter GetDeliveryPrinter()
        {
            string type = session.User.Printer;
            // On a PC installation the user's printer setting is ignored and output goes to the
            // FILEPRINTER entry.
            if (BabelContext.BabelConfig.IsBabelPc)
            {
                type = PrinterFactory.FilePrinter;
            }
            return this.printers[type];
        }

        public IPrinter GetLabelPrinter()
        {
            // The type comes from the user parameter BATCHLABEL_PRINTER, not from the user's
            // delivery printer.
            string type = session.User.GetParameterValue("BATCHLABEL_PRINTER");
            return this.printers[type];
        }

        public List<string> AvailablePrinters
        {
            get
            {
                List<string> availablePrinters = new List<string>();
                foreach (string key in this.printers.Keys)
                {
                    // FILEPRINTER and ZEBRA_TLP2844 are left out, so six of the eight registered
                    // types are offered, in sorted order.
                    if (!key.Equals(FilePrinter) && !key.Equals(ZebraTlp2844))
                        availablePrinters.Add(key);
                }
                availablePrinters.Sort();
                return availablePrinters;
            }
        }
   }
}
