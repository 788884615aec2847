using System;

namespace Vallalor.Babel.Printing.Printer.Type
{
    /// <summary>
    /// Class representing Star DP8340.
    /// </summary>
    public class StarDp8340 : SerialPortPrinter
    {
        private static int factor = 5;

        /// <summary>
        /// The timeout factor of 5 applies to every instance, since the value is static.
        /// </summary>
        public StarDp8340()
        {
            this.TimeoutFactor = factor;
        }
    }
}
