/*
 * Holds one row of a testing list: the container id, the column texts and two flags, processed and
 * marked, that callers set.
 */
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// eigene listview 
    /// </summary>
    public class TestingListViewItem
    {
        private string containerId;
        private string[] subItems;
        private bool isProcessed;
        private bool isMarked;

        /// <summary>
        /// The array is stored as given, so SubItems hands out the same array and any edits to it
        /// show in the item.
        /// </summary>
        public TestingListViewItem(string[] subItems, string containerId)
        {
            this.containerId = containerId;
            this.subItems = subItems;
        }

        public string ContainerId
        {
            get { return containerId; }
        }

        public string[] SubItems
        {
            get { return subItems; }
        }

        public bool IsProcessed
        {
            get { return isProcessed; }
            set { isProcessed = value; }
        }

        public bool IsMarked
        {
            get { return isMarked; }
            set { isMarked = value; }
        }
    }
}
