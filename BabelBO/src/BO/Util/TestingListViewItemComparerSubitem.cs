/*
 * Orders testing list items by the text in one column, whose index is fixed at construction.
 */
using System.Collections.Generic;

namespace Vallalor.Babel.BO.Util
{
    public class TestingListViewItemComparerSubitem : IComparer<TestingListViewItem>
    {
        private int subItemIndex;
        public TestingListViewItemComparerSubitem(int subItemIndex)
        {
            this.subItemIndex = subItemIndex;
        }
        #region IComparer<TestingListViewItem> Member

        /// <summary>
        /// A null item or null column text sorts first, and two such are equal; null against "A"
        /// gives -1, otherwise string comparison decides.
        /// </summary>
        public int Compare(TestingListViewItem x, TestingListViewItem y)
        {
            if (x == null || x.SubItems[subItemIndex] == null)
            {
                if (y == null || y.SubItems[subItemIndex] == null)
                {
                    return 0;
                }
                return -1;
            }
            if (y == null || y.SubItems[subItemIndex] == null)
            {
                return 1;
            }
            return x.SubItems[subItemIndex].CompareTo(y.SubItems[subItemIndex]);
        }
        #endregion
    }
}
