using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Gives the comparer for a product list sort type (the SortType values, as configured in
    /// ZBABEL_LIST_CONFIG SORTINGTYPE). SortType.None, or any unknown value, gives null: the list
    /// keeps its order.
    /// </summary>
    public class ProductItemComparerFactory
    {
        public static IComparer<IProductItem> GetComparer(int sortType)
        {
            switch ((SortType)sortType)
            {
                case SortType.containerTypeDescription:
                case SortType.trackingTypeContainerTypeDescription:
                case SortType.description:
                    return new ProductItemComparer((SortType)sortType);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Compares by the keys of its sort type in turn: tracking type (container products
        /// first), then container type, then description. Null items sort before all others,
        /// as in the other comparers of the BO namespace.
        /// </summary>
        private class ProductItemComparer : IComparer<IProductItem>
        {
            private SortType sortType;

            public ProductItemComparer(SortType sortType)
            {
                this.sortType = sortType;
            }

            public int Compare(IProductItem x, IProductItem y)
            {
                if (x == null)
                {
                    return y == null ? 0 : -1;
                }

                if (y == null)
                {
                    return 1;
                }

                int result = 0;

                if (sortType == SortType.trackingTypeContainerTypeDescription)
                {
                    // Tracked container products come before untracked products.
                    result = y.IsContainerProduct.CompareTo(x.IsContainerProduct);
                }

                if (result == 0 && sortType != SortType.description)
                {
                    result = string.Compare(x.DisplayedContainerType, y.DisplayedContainerType);
                }

                if (result == 0)
                {
                    result = string.Compare(x.DisplayedDescription, y.DisplayedDescription);
                }

                return result;
            }
        }
    }
}
