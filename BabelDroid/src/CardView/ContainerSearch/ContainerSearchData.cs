/*
 * Holds container search results as an ordered list of field arrays paired with barcodes. Callers
 * fill it with Clear and AddItem and read it back by position, and reads past the end give empty
 * strings.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Vallalor.Babel.Droid.CardView.ContainerSearch
{
    class ContainerSearchData
    {
        /// <summary>
        /// The order in which items are added sets each item's position for the getters.
        /// </summary>
        private List<ContainerSearchItem> items = new List<ContainerSearchItem>();
        public void Clear()
        {
            items.Clear();
        }
        public void AddItem(String[] data, string barcode)
        {
            items.Add(new ContainerSearchItem(data, barcode));
        }
        /// <summary>
        /// A position equal to or above Length returns String.Empty without touching the list, and
        /// the field lookup itself is left to the item.
        /// </summary>
        public String GetItemField(int position, int fieldIndex)
        {
            if (position < items.Count)
            {
                return items[position].GetDataField(fieldIndex);
            }
            else return String.Empty;
        }

        /// <summary>
        /// Uses the same end-of-list rule as GetItemField, so a position of Length or more gives
        /// String.Empty.
        /// </summary>
        public String GetBarcode(int position)
        {
            if (position < items.Count)
            {
                return items[position].Barcode;
            }
            else return String.Empty;
        }

        /// <summary>
        /// The number of items added since the last Clear.
        /// </summary>
        public int Length
        {
            get
            {
                return items.Count;
            }
        }

    }
}
