/*
 * Backs a RecyclerView of container items. It holds the rows to show, a header text and visibility
 * for each column, and the checkbox visibility, and passes these to ContainerListViewHolder.
 * Column settings start as empty headers and Gone for every enum value, so Init and SetHeaderTitle
 * should run before rows are bound, or be followed by a refresh. The checkbox visibility is read
 * only when a holder is created. Checkbox changes from rows are written back into each item's
 * IsChecked, which GetCheckedItems later collects.
 */
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Vallalor.Babel.BO;
using Vallalor.Babel.Droid.BabelR;
using System;

namespace Vallalor.Babel.Droid.CardView.ContainerList
{
    public class ContainerListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The DisplayedData setter replaces this reference, so the adapter then works on the
        /// caller's own list object, and changes made through either side affect both.
        /// </summary>
        private List<IContainerItem> displayedData = new List<IContainerItem>();

        /// <summary>
        /// The constructor fills both dictionaries with one entry per ContainerListColumnType, so
        /// lookups by any enum value find a key.
        /// </summary>
        private Dictionary<ContainerListColumnType, string> columnHeader = new Dictionary<ContainerListColumnType, string>();
        private Dictionary<ContainerListColumnType, ViewStates> columnVisibility = new Dictionary<ContainerListColumnType, ViewStates>();

        private ViewStates iconCheckbox = ViewStates.Gone;

        public ContainerListAdapter()
        {
            InitColumnTypeDictionaries();
        }

        public event System.EventHandler<int> ItemClick;

        public List<IContainerItem> DisplayedData
        {
            set
            {
                displayedData = value;
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount
        {
            get { return displayedData.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ContainerListViewHolder customHolder = holder as ContainerListViewHolder;
            // The same dictionaries are passed on every bind, so a header or visibility change
            // appears only after the rows are rebound, for example after NotifyDataSetChanged.
            customHolder.SetContainerItem(displayedData[position], columnVisibility, columnHeader);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            Android.Views.View itemView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.containerlist_recycler_view_item, parent, false);

            // iconCheckbox is captured here when the holder is created, so Init must have set
            // showCheckbox before the list first creates its rows for the checkbox setting to
            // apply.
            ContainerListViewHolder viewHolder = new ContainerListViewHolder(itemView, OnClick, iconCheckbox, OnCheckBoxCheckChanged);
            return viewHolder;
        }

        void OnClick(int position)
        {
            if (ItemClick != null) ItemClick(this, position);
        }

        void OnCheckBoxCheckChanged(int position, CompoundButton.CheckedChangeEventArgs e)
        {
            SetItemChecked(position, e.IsChecked);
        }

        private void SetItemChecked(int position, bool isChecked)
        {
            // A position outside the list, such as -1 or Count, is ignored rather than throwing.
            if (position >= 0 && position < displayedData.Count) { displayedData[position].IsChecked = isChecked; }
        }

        private void InitColumnTypeDictionaries()
        {
            foreach (ContainerListColumnType type in (ContainerListColumnType[])Enum.GetValues(typeof(ContainerListColumnType)))
            {
                columnHeader.Add(type, string.Empty);
                columnVisibility.Add(type, ViewStates.Gone);
            }
        }

        public void SetHeaderTitle(ContainerListColumnType type, string title)
        {
            if (columnHeader.ContainsKey(type))
            {
                columnHeader[type] = title;
            }
        }

        /// <summary>
        /// Only turns the listed columns Visible. Columns left out keep their current state, so a
        /// second Init call never hides a column an earlier call showed.
        /// </summary>
        public void Init(List<ContainerListColumn> columns, bool showCheckbox)
        {
            foreach (ContainerListColumn column in columns)
            {
                columnVisibility[column.Type] = ViewStates.Visible;
            }
            iconCheckbox = showCheckbox ? ViewStates.Visible : ViewStates.Gone;
        }

        public void ClearDisplayedData()
        {
            displayedData.Clear();
            NotifyDataSetChanged();
        }

        public void AddContainerItem(IContainerItem item)
        {
            displayedData.Add(item);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Matches by DisplayedBarcode rather than by reference and removes only the first match.
        /// The break right after Remove is needed because changing a List during foreach makes the
        /// next iteration throw.
        /// </summary>
        public void RemoveContainerItem(IContainerItem item)
        {
            foreach (IContainerItem curItem in displayedData)
            {
                if (curItem.DisplayedBarcode.Equals(item.DisplayedBarcode))
                {
                    displayedData.Remove(curItem);
                    NotifyDataSetChanged();
                    break;
                }
            }
        }

        /// <summary>
        /// Sets IsChecked on every item and then refreshes once, so all checkboxes redraw together.
        /// </summary>
        public void CheckAllItems()
        {
            for (int i = 0; i < ItemCount; i++)
            {
                SetItemChecked(i, true);
            }
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Builds a new list, so the caller can change the result without touching the adapter's
        /// data.
        /// </summary>
        public List<IContainerItem> GetCheckedItems()
        {
            List<IContainerItem> items = new List<IContainerItem>();
            foreach (IContainerItem item in displayedData)
            {
                if (item.IsChecked) { items.Add(item); }
            }

            return items;
        }
    }
}
