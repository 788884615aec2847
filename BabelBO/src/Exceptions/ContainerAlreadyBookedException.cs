/*
 * Exception carrying a container barcode and an order number, both read-only, so a catcher can
 * report which container is booked on which order; it sets no message of its own.
 */
using System;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Exceptions
{
    public class ContainerAlreadyBookedException : Exception
    {
        private string barcode = string.Empty;
        private string orderNumber = string.Empty;

        public ContainerAlreadyBookedException(string barcode, string orderNumber) : base()
        {
            this.barcode = barcode;
            this.orderNumber = orderNumber;
        }

        public string Barcode
        {
            get
            {
                return barcode;
            }
        }

        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }
        }
    }
}
