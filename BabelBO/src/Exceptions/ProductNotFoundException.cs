/*
 * Exception that exposes a material number and a barcode read-only for whoever catches it; the
 * base message is left unset.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class ProductNotFoundException:Exception
    {
         private string matNr;
		 private string barcode;

        public ProductNotFoundException(string matNr, string barcode)
        {
            this.matNr = matNr;
            this.barcode = barcode;
        }

        public string MatNr
        {
            get { return matNr; }
        }

        public string Barcode
        {
            get { return barcode; }
        }
    }
}
