/*
 * CPCL printer type whose only shown difference from its base is the label size set in its
 * constructor.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Printing.Printer.Type
{
    public class ZebraCameo3 : CpclPrinter
    {
        #region constructors
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public ZebraCameo3()
        {
            this.labelSize = 1958;
        }
        #endregion 
    }
}
