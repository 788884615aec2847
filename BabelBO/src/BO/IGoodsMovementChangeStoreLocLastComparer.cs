using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Sorts ChangeStoreLocMovement entries after all other deliverables. The type check is exact,
    /// so subclasses count as other deliverables.
    /// </summary>
    public class IGoodsMovementChangeStoreLocLastComparer : IComparer<IDeliverable>
    {

        public int Compare(IDeliverable x, IDeliverable y)
        {
            // Wir wollen, dass ChangeStoreLocMovement-Verbuchungen immer am Ende erfolgen
            // x = y -> 0, x > y -> 1, x < y -> -1
            if (x.GetType().Equals(typeof(ChangeStoreLocMovement)) && !y.GetType().Equals(typeof(ChangeStoreLocMovement)))
            {
                // x > y
                return 1;
            }

            // ->symmetrical case
            if (!x.GetType().Equals(typeof(ChangeStoreLocMovement)) && y.GetType().Equals(typeof(ChangeStoreLocMovement)))
            {
                // x < y
                return -1;
            }

            // Every other pair counts as equal, so their relative order depends on the sort
            // algorithm used.
            return 0;
        }
    }
}
