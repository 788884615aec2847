using System;

using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Vallalor.Babel.Droid.CardView.QmValue
{
    class QmValueViewHolder : RecyclerView.ViewHolder
    {
        private EventHandler<Android.Text.TextChangedEventArgs> textChanged;

        public QmValueViewHolder(Android.Views.View itemView) : base(itemView)
        {
        }

        /// <summary>
        /// The handler of the previous bind is removed before the text is set, so a recycled holder
        /// writes each edit back once, and setting the text during bind writes nothing back.
        /// </summary>
        public void SetQmValueData(string charName, string charValue, string charValueHeader, Action<int, string> listener)
        {
            ItemView.FindViewById<TextView>(Resource.Id.textview_charname).Text = charName;

            var headerView = ItemView.FindViewById<TextView>(Resource.Id.resultHeader);
            headerView.Text = charValueHeader;

            var editBoxView = ItemView.FindViewById<EditText>(Resource.Id.l);
            editBoxView.TextChanged -= textChanged;
            editBoxView.Text = charValue;
            // LayoutPosition is read when the text changes, so the edit goes to the row the holder
            // shows at that moment.
            textChanged = (sender, e) => listener(LayoutPosition, editBoxView.Text);
            editBoxView.TextChanged += textChanged;
        }
    }
}
