using Android.Support.V7.Widget;
using System.Data;
using System;
using Android.Views;

namespace Vallalor.Babel.Droid.CardView.QmValue
{
    /// <summary>
    /// An Adapter is required to provide the data to be displayed in the RecyclerView and enough views to display its items.
    /// </summary>
    /// <remarks>
    /// Generates the views and replaces the content of some of these views (that is recycling) with new contents
    /// when the RecyclerView needs to display a new item.
    /// </remarks>
    class QmValueAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        /// <summary>
        /// The column names are empty until SetColumnData is called, and binding before then fails
        /// on the row lookup.
        /// </summary>
        private string columnIdentification = string.Empty;
        private string columnCharacteristic = string.Empty;
        private string columnValue = string.Empty;
        private string headerCharacteristic = string.Empty;
        private string headerValue = string.Empty;

        private DataTable dataTable;
        public DataTable DataTable
        {
            get
            {
                return dataTable;
            }
            set
            {
                dataTable = value;
                NotifyDataSetChanged();
            }
        }

        public void SetColumnData(string columnIdentification, string columnCharacteristic, string columnValue, string headerCharacteristic, string headerValue)
        {
            this.columnIdentification = columnIdentification;
            this.columnCharacteristic = columnCharacteristic;
            this.columnValue = columnValue;
            this.headerCharacteristic = headerCharacteristic;
            this.headerValue = headerValue;
        }

        public override int ItemCount
        {
            get
            {
                return dataTable == null ? 0 : dataTable.Rows.Count;
            }
        }

        /// <summary>
        /// Replace the contents of a view (invoked by the layout manager)
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            QmValueViewHolder vh = holder as QmValueViewHolder;
            DataRow row = dataTable.Rows[position];
            // Both cells are cast straight to string, so a DBNull or non-string value throws while
            // binding.
            vh.SetQmValueData((string)row[columnCharacteristic], (string)row[columnValue], headerValue, OnTextChanged);
        }

        /// <summary>
        /// Create new views (invoked by the layout manager).
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            //inflate your layout and pass it to view holder
            Android.Views.View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.qmvaluecard, parent, false);
            QmValueViewHolder vh = new QmValueViewHolder(view);
            return vh;
        }

        /// <summary>
        /// Writes edits straight back into the shared DataTable row, so the table always holds what
        /// the user typed.
        /// </summary>
        private void OnTextChanged(int position, string value)
        {
            dataTable.Rows[position][columnValue] = value;
        }

        private void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
