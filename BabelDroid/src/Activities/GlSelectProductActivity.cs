/*
 * Lets the user pick one product from a spinner and returns the chosen product's number.
 * DataSource copies the given items into _products, and both DataSource and DisplayMember rebuild
 * the spinner through BindProducts, which adds one entry per product in list order, so spinner
 * position i always stands for _products[i]. SelectedMatNr uses that match to find the selected
 * product and read its ValueMember property by reflection. ValueMember is read only there, so it
 * may be set at any time before the selection is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IGlSelectProductView.
    /// </summary>
    [Activity(Label = "GlSelectProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class GlSelectProductActivity : AActivity, IGlSelectProductView
    {
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// The bound products, and the names of their properties that are shown (DisplayMember)
        /// and returned as the selected product number (ValueMember).
        /// </summary>
        private List<object> _products = new List<object>();
        /// <summary>
        /// When empty, the product's own ToString text is used.
        /// </summary>
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GlSelectProduct);
            FindViewById<Button>(Resource.Id.GlSelectProductCancel).Click += GlSelectProductCancel_Click;
            FindViewById<Button>(Resource.Id.GlSelectProductOk).Click += GlSelectProductOk_Click;
            // Starts from an empty spinner until products are bound.
            ClearSpinnerStringSelection(Resource.Id.GlSelectProductSelectedMatNr);
        }
        #endregion

        #region --- IGlSelectProductView impl. ---
        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductCancel, value); }
        }

        /// <summary>
        /// A list of products; each becomes an entry of the product spinner.
        /// </summary>
        public object DataSource
        {
            set
            {
                // Old items are dropped first, so a null or non-enumerable value leaves an empty
                // list and an empty spinner. A string counts as enumerable, so it would add one
                // entry per character.
                _products.Clear();
                if (value is IEnumerable)
                {
                    foreach (object product in (IEnumerable)value)
                    {
                        _products.Add(product);
                    }
                }
                BindProducts();
            }
        }

        public string DisplayMember
        {
            set
            {
                _displayMember = value;
                // Setting it after DataSource relabels the entries already bound; setting it
                // before only binds an empty list first.
                BindProducts();
            }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductOk, value); }
        }

        public int ProductCount
        {
            get { return _products.Count; }
        }

        /// <summary>
        /// The ValueMember of the selected product, or an empty string.
        /// </summary>
        public string SelectedMatNr
        {
            get
            {
                // SelectedItemPosition is -1 when nothing is selected, and the range check turns
                // that into an empty string.
                int position = FindViewById<Spinner>(Resource.Id.GlSelectProductSelectedMatNr).SelectedItemPosition;
                return position >= 0 && position < _products.Count ? GetMemberText(_products[position], _valueMember) : string.Empty;
            }
        }

        public string ValueMember
        {
            // No rebind is needed, since the value member never affects what is shown.
            set { _valueMember = value; }
        }

        public string ProductNoColumnTitle
        {
            set { SetTextViewValue(Resource.Id.GlSelectProductProductNoColumnTitle, value); }
        }
        #endregion

        #region --- binding ---
        /// <summary>
        /// Fills the spinner with the DisplayMember of each product.
        /// </summary>
        private void BindProducts()
        {
            // Cleared and refilled in the order of _products, which keeps spinner position and
            // list index in step.
            ClearSpinnerStringSelection(Resource.Id.GlSelectProductSelectedMatNr);
            foreach (object product in _products)
            {
                AddSpinnerStringSelectionItem(Resource.Id.GlSelectProductSelectedMatNr, GetMemberText(product, _displayMember));
            }
        }

        /// <summary>
        /// The value of the named property as text, as list binding shows it; without a member
        /// name the item's own text.
        /// </summary>
        private static string GetMemberText(object item, string member)
        {
            if (string.IsNullOrEmpty(member))
            {
                return item.ToString();
            }
            // The property is looked up by its exact public name on the item's runtime type; a
            // missing property and a null value both give an empty string. With member "Name" and
            // Name = 42, the result is "42".
            PropertyInfo property = item.GetType().GetProperty(member);
            object value = property == null ? null : property.GetValue(item, null);
            return value == null ? string.Empty : value.ToString();
        }
        #endregion

        #region --- button clicked handlers ---
        private void GlSelectProductCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void GlSelectProductOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
