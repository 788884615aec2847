/*
 * Maps printer type keys to shared print layout objects and hands one out with the caller's
 * culture applied. The single Instance fills a static table once, in its private constructor.
 * GetPrintLayout looks a type up in that table and falls back to the ZEBRA_RW420 layout when the
 * key has no entry. AvailableLayouts lists the registered keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Util;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Printing.Layout
{
    public class PrintLayoutFactory
    {
        public static readonly PrintLayoutFactory Instance = new PrintLayoutFactory();

        private static BabelSession session = BabelSession.Instance;

        private const string ZebraCameo3 = "ZEBRA_CAMEO3";
        private const string EpsonU590FR = "EPSON_U590_FR";
        private const string EpsonU590 = "EPSON_U590";
        private const string ZebraRW420 = "ZEBRA_RW420";
        private const string ZebraRW420_02 = "ZEBRA_RW420_2";
        private const string ZebraRW420_03 = "ZEBRA_RW420_3";
        private const string ZebraRW420_04 = "ZEBRA_RW420_4";
        private const string StarDp8340 = "STAR_DP8340";

        /// <summary>
        /// Holds one layout object per key for the whole process, so every caller asking for a
        /// given type receives the same instance.
        /// </summary>
        private static Hashtable printLayouts;

        private PrintLayoutFactory()
        {
            if (printLayouts == null)
            {
                printLayouts = new Hashtable();
            }

            // Hashtable.Add throws on a duplicate key, so each key may be registered only once;
            // the constructor runs once because it is private and is used only to create Instance.
            printLayouts.Add(ZebraCameo3, new CpclPrinterLayout001());
            printLayouts.Add(EpsonU590FR, new EpsonU590FrPrintLayout());
            printLayouts.Add(EpsonU590, new EpsonU590PrintLayout());
            printLayouts.Add(ZebraRW420, new CpclPrintLayoutFr());
            printLayouts.Add(ZebraRW420_02, new CpclPrintLayoutDe());
            printLayouts.Add(ZebraRW420_03, new CpclPrintLayoutPl());
            printLayouts.Add(ZebraRW420_04, new CpclPrintLayoutSk());
            printLayouts.Add(StarDp8340, new StarDp8340PrintLayout());
        }

        public IPrintLayout GetPrintLayout(string type, System.Globalization.CultureInfo cultureInfo)
        {
            // The Hashtable indexer yields null for an unknown key, and the as-cast yields null
            // for a value that is not a layout; both lead to the fallback. For example
            // "EPSON_U590" returns the EpsonU590PrintLayout, while "UNKNOWN" returns the
            // CpclPrintLayoutFr registered under ZEBRA_RW420.
            IPrintLayout printLayout = printLayouts[type] as IPrintLayout;
            if (printLayout == null)
            {
                printLayout = printLayouts[ZebraRW420] as IPrintLayout;
            }

            if (printLayout == null)
            {
                throw new NotSupportedPrinterException("Not supported printer", type);
            }

            // Sets the culture on the shared instance, so it stays in effect for every holder of
            // that layout until the next call changes it.
            printLayout.CultureInfo = cultureInfo;
            return printLayout;
        }

        public List<string> AvailableLayouts
        {
            get
            {
                // Builds a new sorted list on each read, so callers may change the list without
                // touching the table.
                List<string> layouts = new List<string>();
                foreach (String key in printLayouts.Keys)
                {
                    layouts.Add(key);
                }
                layouts.Sort();
                return layouts;
            }
        }
    }
}
