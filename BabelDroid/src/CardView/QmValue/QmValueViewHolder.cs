using System;

using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Vallalor.Babel.Droid.CardView.QmValue
{
    class QmValueViewHolder : RecyclerView.ViewHolder
    {
        public QmValueViewHolder(Android.Views.View itemView) : base(itemView)
        {
        }

        /// <summary>
        /// TextChanged is subscribed on every bind and never removed. A recycled holder therefore
        /// keeps earlier handlers, and setting Text on the line before raises any handlers already
        /// attached.
        /// </summary>
        public void SetQmValueData(string charName, string charValue, string charValueHeader, Action<int, string> listener)
        {
            ItemView.FindViewById<TextView>(Resource.Id.textview_charname).Text = charName;

            var headerView = ItemView.FindViewById<TextView>(Resource.Id.resultHeader);
            headerView.Text = charValueHeader;

            var editBoxView = ItemView.FindViewById<EditText>(Resource.Id.l);
            editBoxView.Text = charValue;
            // LayoutPosition is read when the text changes, so the edit goes to the row the holder
            // shows at that moment.
            editBoxView.TextChanged += (sender, e) => listener(LayoutPosition, editBoxView.Text);
        }
    }
}
