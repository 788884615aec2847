/*
 * Builds a one-line text for printing a container. GetPrintLine appends "FN" and the container
 * number, then "BC" and the barcode with its EAN prefix removed by the session's formatter. Each
 * value is passed through FillLeadingZeros with width 10. Any part that is null or contains the
 * text "null" is skipped, and a null container gives null.
 */
using System;
using System.Text;
using Vallalor.Babel.Utility;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Util
{
    /// <summary>
    /// Summary description for PrintUtil.
    /// </summary>
    public class PrintUtil 
    {
        private const int threshold = 6;
        private static readonly ILogger log = LogManager.GetLogger();

        private static BabelSession session = BabelSession.Instance;


        public static String GetPrintLine(Babel.BO.IContainer container)
        {
            if (container != null)
            {
                StringBuilder buffer = new StringBuilder();

                String fillingNumber = "FN";
                String barcodeLabel = "BC";
                String containerNumb = container.ContainerNumb;
                String barcode = container.Barcode != null ? session.BarcodeFormatter.RemoveEanPrefix(container.Barcode) : null;


                if (containerNumb != null && !(containerNumb.IndexOf("null") >= 0))
                {
                    buffer.Append(fillingNumber);
                    buffer.Append(" ");
                    buffer.Append(StringUtil.FillLeadingZeros(containerNumb, 10));
                }

                if (barcode != null && !(barcode.IndexOf("null") >= 0))
                {
                    buffer.Append(" ");
                    buffer.Append(barcodeLabel);
                    buffer.Append(" ");
                    buffer.Append(StringUtil.FillLeadingZeros(barcode, 10));
                }
                // This trailing space is always appended, so a container with neither part yields
                // a single space.
                buffer.Append(" ");
                return buffer.ToString();
            }
            return null;
        }
    }
}
