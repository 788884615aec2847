/*
 * Supplies a RecyclerView with container search rows. OnCreateViewHolder inflates one row layout
 * per holder and hands it OnClick, so a tap comes back as ItemClick with the row position.
 * OnBindViewHolder fills a row with the barcode and fields 1 to 4 from ContainerSearchData for
 * that position, together with the headers, and works out from Columns whether fields 3 and 4 are
 * shown. Headers and Columns are plain settable values read at bind time, so a change reaches a
 * row only when that row is next bound.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;

using Vallalor.Babel.View;
using Vallalor.Babel.Droid.BabelR;

namespace Vallalor.Babel.Droid.CardView.ContainerSearch
{
    /// <summary>
    /// Item count and field values come from the search data; columns decides whether fields 3 and
    /// 4 are shown.
    /// </summary>
    class ContainerSearchAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Set only in the constructor; a null value makes ItemCount and every bind throw.
        /// </summary>
        private ContainerSearchData containerSearchData;
        /// <summary>
        /// FifthColumn shows both optional fields, FourthColumn only field 3, any other value
        /// neither.
        /// </summary>
        private MdmContainerListColumns columns = MdmContainerListColumns.FifthColumn;
        /// <summary>
        /// Empty by default, so an unset header binds as an empty label rather than null.
        /// </summary>
        private string columnHeader1 = string.Empty;
        private string columnHeader2 = string.Empty;
        private string columnHeader3 = string.Empty;
        private string columnHeader4 = string.Empty;
        private string columnHeader5 = string.Empty;

        public ContainerSearchAdapter(ContainerSearchData data)
        {
            containerSearchData = data;
        }

        public event EventHandler<int> ItemClick;

        public MdmContainerListColumns Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        public string ColumnHeader1
        {
            get { return columnHeader1; }
            set { columnHeader1 = value; }
        }

        public string ColumnHeader2
        {
            get { return columnHeader2; }
            set { columnHeader2 = value; }
        }

        public string ColumnHeader3
        {
            get { return columnHeader3; }
            set { columnHeader3 = value; }
        }

        public string ColumnHeader4
        {
            get { return columnHeader4; }
            set { columnHeader4 = value; }
        }

        public string ColumnHeader5
        {
            get { return columnHeader5; }
            set { columnHeader5 = value; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView adds the row itself; the parent is
            // still passed so the root layout parameters of the item layout apply.
            Android.Views.View itemView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.containersearch_recycler_view_item, parent, false);

            ContainerSearchViewHolder viewHolder = new ContainerSearchViewHolder(itemView, OnClick);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // as yields null for a holder of another type, and the call below would then throw.
            ContainerSearchViewHolder customHolder = holder as ContainerSearchViewHolder;
            // Fields 1 to 4 are labelled with headers 2 to 5; ColumnHeader1 is not passed to the
            // row.
            customHolder.SetContainerSearchItem(containerSearchData.GetBarcode(position), containerSearchData.GetItemField(position, 1), containerSearchData.GetItemField(position, 2),
                containerSearchData.GetItemField(position, 3), containerSearchData.GetItemField(position, 4), ColumnHeader2,
                ColumnHeader3, ColumnHeader4, ColumnHeader5, columns.Equals(MdmContainerListColumns.FourthColumn) || columns.Equals(MdmContainerListColumns.FifthColumn) ? ViewStates.Visible : ViewStates.Gone,
                columns.Equals(MdmContainerListColumns.FifthColumn) ? ViewStates.Visible : ViewStates.Gone);
        }

        /// <summary>
        /// The RecyclerView binds only positions below this count, so GetBarcode and GetItemField
        /// are asked only for positions from 0 to Length minus 1.
        /// </summary>
        public override int ItemCount
        {
            get { return containerSearchData.Length; }
        }

        /// <summary>
        /// Given to each holder as its click callback; with no subscriber a tap does nothing.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null) ItemClick(this, position);
        }
    }
}
