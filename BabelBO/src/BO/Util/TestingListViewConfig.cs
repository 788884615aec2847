using System.Collections.Generic;
using System.Reflection;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Column configuration of the testing list. Items are kept in column order, so the sub item
    /// n of a list entry belongs to Items[n].
    /// </summary>
    public class TestingListViewConfig
    {
        private List<TestingListViewConfigItem> items = new List<TestingListViewConfigItem>();

        public List<TestingListViewConfigItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Inserts the column at the place given by its ColumnIndex; equal indexes keep the order in
        /// which they were added.
        /// </summary>
        public void AddItem(TestingListViewConfigItem item)
        {
            int index = items.Count;
            while (index > 0 && items[index - 1].ColumnIndex > item.ColumnIndex)
            {
                index--;
            }
            items.Insert(index, item);
        }

        /// <summary>
        /// Builds the list entry of a container: one sub item per configured column, read from the
        /// field of the container data that the column's property name names. A field that does
        /// not exist or is not set gives an empty cell.
        /// </summary>
        public TestingListViewItem GetListViewItem(ZMCT_S_TESTING_CONT_DATA containerData)
        {
            string[] subItems = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                PropertyInfo property = containerData.GetType().GetProperty(items[i].PropertyName);
                object value = property != null ? property.GetValue(containerData, null) : null;
                subItems[i] = value != null ? value.ToString() : string.Empty;
            }
            return new TestingListViewItem(subItems, containerData.CONTAINERID);
        }
    }
}
