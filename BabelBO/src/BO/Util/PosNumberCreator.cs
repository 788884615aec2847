/*
 * Works out the next item position number from an order's current highest item number, then
 * zero-pads it. Deliveries use a floor of 10 and 6 digits, and purchase orders use a floor of
 * 50000 and 5 digits.
 */
using System;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO.Util
{
    public class PosNumberCreator
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private const int PoExtraloadMinPos = 50000;

        public static string GetNextNumber(Delivery delivery)
        {
            return GetNextNumber(delivery, 10, 6);
        }

        private static string GetNextNumber(ADeliverable deliverable, int interval, int length)
        {
            int StandardIntervall = interval;

            // MaxItemNumber must parse as an integer, or Int32.Parse throws. A delivery with "35"
            // gives 45 and one with "3" gives 10. The step is 10 for both order kinds, so a
            // purchase order at 50020 moves to 50030.
            int posNr = Int32.Parse(deliverable.MaxItemNumber);

            if (posNr < StandardIntervall)
            {
                posNr = StandardIntervall;
            }
            else
            {
                posNr = posNr + 10;
            }

            return StringUtil.FillLeadingZeros(posNr.ToString(), length);
        }

        public static string GetNextNumber(PurchaseOrder po)
        {
            return GetNextNumber(po, PoExtraloadMinPos, 5);
        }
    }
}
