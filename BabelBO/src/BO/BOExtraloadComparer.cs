using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// This class is a comparer class used to order the DeliveryItems so that the extraloads are last during the confirmation of deliveries.
    /// </summary>
    public class ExtraloadLastDeliveryComparer : IComparer<DeliveryItem>
    {

        #region IComparer<DeliveryItem> Members

        /// <summary>
        /// This method compares the first with the second argument and returns 0 if they are equal (both extraloads or both regular loads).
        /// The method returns less than 0 if it should be the first argument in the list and greater than 0 if it should be the second argument in the list.
        /// </summary>
        /// <param name="x">The first DeliveryItem for comparison.</param>
        /// <param name="y">The second DeliveryItem for comparison.</param>
        /// <returns>Less than 0 if the first should be first in the list and greater than 0 if it is the second one.</returns>
        public int Compare(DeliveryItem x, DeliveryItem y)
        {
            // Nulls sort ahead of every item and two nulls compare equal; the other three
            // comparers handle nulls the same way.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null)
            {
                return 1;
            }

            // The extra-load test runs before the quantity test. Two extra loads therefore compare
            // equal whatever their quantities, and an extra load always sorts after a regular
            // item.
            if (x.IsExtraLoad)
            {
                if (y.IsExtraLoad)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else if (y.IsExtraLoad)
            {
                return -1;
            }
            
            // Among regular items, over-delivered ones also go last. Example: ordered 10,
            // delivered 12 sorts after ordered 10, delivered 10. A delivered quantity equal to the
            // ordered one does not count as over.
            if (x.QuantityDelivered > x.QuantityOrdered)
            {                
                if (y.QuantityDelivered > y.QuantityOrdered)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else if (y.QuantityDelivered > y.QuantityOrdered)
            {
                return -1;
            }
            // Items that tie on both tests return 0, so their order relative to each other depends
            // on the sort that uses this comparer.
            return 0;
        }

        #endregion
    }
    /// <summary>
    /// This class is a comparer class used to order the DeliveryItems so that the extraloads are first during the confirmation of deliveries.
    /// </summary>
    public class ExtraloadFirstDeliveryComparer : IComparer<DeliveryItem>
    {

        #region IComparer<DeliveryItem> Members

        /// <summary>
        /// This method compares the first with the second argument and returns 0 if they are equal (both extraloads or both regular loads).
        /// The method returns less than 0 if it should be the first argument in the list and greater than 0 if it should be the second argument in the list.
        /// </summary>
        /// <param name="x">The first DeliveryItem for comparison.</param>
        /// <param name="y">The second DeliveryItem for comparison.</param>
        /// <returns>Less than 0 if the first should be first in the list and greater than 0 if it is the second one.</returns>
        public int Compare(DeliveryItem x, DeliveryItem y)
        {
            // Same null handling as ExtraloadLastDeliveryComparer; only the signs of the
            // extra-load and quantity results are reversed.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null)
            {
                return 1;
            }

            // Extra loads sort ahead of regular items here, and two extra loads compare equal
            // regardless of quantities.
            if (x.IsExtraLoad)
            {
                if (y.IsExtraLoad)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (y.IsExtraLoad)
            {
                return 1;
            }

            // Regular items whose QuantityDelivered exceeds QuantityOrdered also move forward and
            // sit right after the extra loads.
            if (x.QuantityDelivered > x.QuantityOrdered)
            {
                if (y.QuantityDelivered > y.QuantityOrdered)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (y.QuantityDelivered > y.QuantityOrdered)
            {
                return 1;
            }
            return 0;
        }

        #endregion
    }

    /// <summary>
    /// This class is a comparer class used to order the PickingItems so that the extraloads are last during the picking of deliveries.
    /// </summary>
    public class ExtraloadLastPickingComparer : IComparer<DeliveryItem>
    {

        #region IComparer<DeliveryItem> Members

        /// <summary>
        /// This method compares the first with the second argument and returns 0 if they are equal (both extraloads or both regular loads).
        /// The method returns less than 0 if it should be the first argument in the list and greater than 0 if it should be the second argument in the list.
        /// </summary>
        /// <param name="x">The first DeliveryItem for comparison.</param>
        /// <param name="y">The second DeliveryItem for comparison.</param>
        /// <returns>Less than 0 if the first should be first in the list and greater than 0 if it is the second one.</returns>
        public int Compare(DeliveryItem x, DeliveryItem y)
        {
            // Differs from ExtraloadLastDeliveryComparer only in measuring over-delivery with
            // QuantityActual instead of QuantityDelivered.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null)
            {
                return 1;
            }

            if (x.IsExtraLoad)
            {
                if (y.IsExtraLoad)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else if (y.IsExtraLoad)
            {
                return -1;
            }

            // Example: ordered 5, actual 6 sorts after ordered 5, actual 5, but still before any
            // extra load.
            if (x.QuantityActual > x.QuantityOrdered)
            {
                if (y.QuantityActual > y.QuantityOrdered)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else 
                if (y.QuantityActual > y.QuantityOrdered)
            {
                return -1;
            }
            return 0;
        }

        #endregion
    }
    
    /// <summary>
    /// This class is a comparer class used to order the PickingItems so that the extraloads are first during the picking of deliveries.
    /// </summary>
    public class ExtraloadFirstPickingComparer : IComparer<DeliveryItem>
    {
        #region IComparer<DeliveryItem> Members

        /// <summary>
        /// This method compares the first with the second argument and returns 0 if they are equal (both extraloads or both regular loads).
        /// The method returns less than 0 if it should be the first argument in the list and greater than 0 if it should be the second argument in the list.
        /// </summary>
        /// <param name="x">The first DeliveryItem for comparison.</param>
        /// <param name="y">The second DeliveryItem for comparison.</param>
        /// <returns>Less than 0 if the first should be first in the list and greater than 0 if it is the second one.</returns>
        public int Compare(DeliveryItem x, DeliveryItem y)
        {
            // Mirror of ExtraloadLastPickingComparer: extra loads come first, then items whose
            // QuantityActual exceeds QuantityOrdered, then the rest. Nulls still come before all
            // of them.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null)
            {
                return 1;
            }

            if (x.IsExtraLoad)
            {
                if (y.IsExtraLoad)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (y.IsExtraLoad)
            {
                return 1;
            }

            if (x.QuantityActual > x.QuantityOrdered)
            {
                if (y.QuantityActual > y.QuantityOrdered)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (y.QuantityActual > y.QuantityOrdered)
            {
                return 1;
            }
            return 0;
        }

        #endregion
    }
  
}
