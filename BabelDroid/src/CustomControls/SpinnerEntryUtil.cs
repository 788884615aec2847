/*
 * Maps the values of an enumeration, or of a given array, to combo box entries for a spinner. It
 * also records spinner positions in array order, so position N corresponds to the Nth value.
 * Descriptions start empty and are filled in later through SetComboBoxItemDescription.
 */
using Vallalor.Babel.Util;

using System;
using System.Collections.Generic;

namespace Vallalor.Babel.Droid.CustomControls
{
    public class SpinnerEntryUtil
    {
        private Dictionary<int, ComboBoxItem> enum2ComboBoxItems = new Dictionary<int, ComboBoxItem>();
        private List<int> enum2Position = new List<int>();

        public SpinnerEntryUtil(Type enumerationType)
        {
            InitComboBoxItems(enumerationType.GetEnumValues());
        }

        public SpinnerEntryUtil(Array valueArray)
        {
            InitComboBoxItems(valueArray);
        }

        private void InitComboBoxItems(Array valueArray)
        {
            foreach (var enumItem in valueArray)
            {
                // Each element is unboxed to int, so it must be a boxed int or an int-based enum
                // value. A repeated value makes Dictionary.Add throw.
                enum2ComboBoxItems.Add((int)enumItem, new ComboBoxItem(string.Empty, string.Empty));
                enum2Position.Add((int)enumItem);
            }
        }

        public void SetComboBoxItemDescription(int enumItem, string description)
        {
            if (enum2ComboBoxItems.ContainsKey(enumItem))
            {
                enum2ComboBoxItems[enumItem].Descr = description;
            }
        }

        public int GetEnumItemBySpinnerPosition(int position)
        {
            // Positions past the end give -1.
            if (enum2Position.Count > position)
            {
                return enum2Position[position];
            }

            return -1;
        }

        public ComboBoxItem GetComboBoxItemByEnumItem(int enumItem)
        {
            if (enum2ComboBoxItems.ContainsKey(enumItem))
            {
                return enum2ComboBoxItems[enumItem];
            }

            return null;
        }

        public IEnumerable<ComboBoxItem> ComboBoxItems
        {
            get
            {
                return enum2ComboBoxItems.Values;
            }
        }
    }
}
