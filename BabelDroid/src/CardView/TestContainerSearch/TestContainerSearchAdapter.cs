/*
 * Backs a RecyclerView of test containers, each shown as label/value columns. The rows are kept
 * sorted by one sub-item column, and one row at a time can be marked. The column configuration
 * builds each holder, and through a search criterion it picks the column the comparer sorts by.
 * GetPositionByFilterText finds a row index, which SetFilteredPosition can then mark and redraw.
 */
using Android.Content.Res;
using Android.Support.V7.Widget;
using Android.Views;

using System;
using System.Collections.Generic;

namespace Vallalor.Babel.Droid.CardView.TestContainerSearch
{
    using Babel.BO.Util;
    using System.Linq;

    /// <summary>
    /// An Adapter is required to provide the data to be displayed in the RecyclerView and enough views to display its items.
    /// </summary>
    /// <remarks>
    /// Generates the views and replaces the content of some of these views (that is recycling) with new contents
    /// when the RecyclerView needs to display a new item.
    /// </remarks>
    class TestContainerSearchAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        private List<TestingListViewItem> displayedData = new List<TestingListViewItem>();
        private List<TestingListViewConfigItem> columnConfig = new List<TestingListViewConfigItem>();

        /// <summary>
        /// Sorts by the sub-item at column 0 until SetSearchCriteria picks another column.
        /// </summary>
        private TestingListViewItemComparerSubitem comparer = new TestingListViewItemComparerSubitem(0);

        public TestContainerSearchAdapter() {}

        public List<TestingListViewItem> DisplayedData
        {
            set
            {
                displayedData = value;
                // Sorts the supplied list in place by the current comparer, so the caller's list
                // is reordered too.
                displayedData.Sort(comparer);
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount
        {
            get
            {
                return displayedData.Count;
            }
        }

        public List<TestingListViewConfigItem> ColumnConfig
        {
            set
            {
                // Holders receive this list when they are created, so holders that already exist
                // keep the list they were given.
                columnConfig = value;
            }
        }

        public bool HasBarcodeColumn
        {
            get
            {
                foreach (TestingListViewConfigItem item in columnConfig)
                {
                    if (item.IsBarcodeColumn)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Replace the contents of a view (invoked by the layout manager)
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            TestContainerSearchViewHolder vh = holder as TestContainerSearchViewHolder;

            vh.SetContainerItem(displayedData[position]);
        }

        /// <summary>
        /// Create new views (invoked by the layout manager).
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            //inflate your layout and pass it to view holder
            Android.Views.View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.testcontainersearchcard, parent, false);
            TestContainerSearchViewHolder vh = new TestContainerSearchViewHolder(view, OnClick, columnConfig);
            return vh;
        }

        private void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        public void ClearDisplayedData()
        {
            displayedData.Clear();
            NotifyDataSetChanged();
        }

        public TestingListViewItem GetItem(int index)
        {
            if (index >= displayedData.Count || index < 0)
            {
                return null;
            }
            else
            {
                return displayedData[index];
            }
        }

        /// <summary>
        /// Returns the column index of the first config entry whose search criterion equals the
        /// argument, or 0 when none matches.
        /// </summary>
        public int GetSearchColumn(TestSearchCriteria searchCriteria)
        {
            foreach (TestingListViewConfigItem tlvci in columnConfig)
            {
                if (tlvci.SearchCriteria.Equals(searchCriteria))
                {
                    return tlvci.ColumnIndex;
                }
            }

            return 0;
        }

        public void SetSearchCriteria(TestSearchCriteria searchCriteria)
        {
            comparer = new TestingListViewItemComparerSubitem(GetSearchColumn(searchCriteria));
            // Marks are cleared without their own notification, because the full refresh below
            // redraws every row.
            ResetMarkedItem(false);
            displayedData.Sort(comparer);
            NotifyDataSetChanged();
        }

        public int GetPositionByFilterText(string filterText, int filterColumn)
        {
            // Returns -1 for empty text or an empty list. Otherwise it returns the index of the
            // first row whose sub-item in filterColumn begins with filterText, compared
            // case-sensitively. Example: rows holding 105, 120 and 123 with the text 12 give 1.
            if (filterText.Equals(string.Empty) || displayedData.Count.Equals(0))
            {
                return -1;
            }
            else
            {
                // search the container with this serial number or container number
                for (int i = 0; i < displayedData.Count; i++)
                {
                    if (displayedData[i].SubItems[filterColumn].StartsWith(filterText))
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        public void SetFilteredPosition(int position)
        {
            // At most one row stays marked. A position outside the list, such as -1 from
            // GetPositionByFilterText, only clears all marks.
            ResetMarkedItem(false);

            if (position >= 0 && position < displayedData.Count)
            {
                displayedData[position].IsMarked = true;
            }

            NotifyDataSetChanged();
        }

        public void ResetMarkedItem(bool notifyChange)
        {
            foreach (TestingListViewItem item in displayedData)
            {
                item.IsMarked = false;
            }

            if (notifyChange)
            {
                NotifyDataSetChanged();
            }
        }
    }
}
