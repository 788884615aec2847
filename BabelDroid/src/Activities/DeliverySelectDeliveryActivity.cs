/*
 * Backs the select-delivery screen: a spinner of deliveries, caption setters and an OK button. A
 * presenter fills the spinner with ClearDeliveries and AddDeliveryNumber and reads or sets the
 * choice through DeliveryNumber. Changes of selection and OK clicks reach it through two
 * ButtonClicked delegates passed to PerformButtonClicked. Each spinner entry shows its displayed
 * text, while _deliveries keeps the matching DeliveryEntry at the same position, so the getter can
 * return the number rather than the shown text.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IDeliverySelectDeliveryView.
    /// </summary>
    [Activity(Label = "DeliverySelectDeliveryActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliverySelectDeliveryActivity : AActivity, IDeliverySelectDeliveryView
    {
        /// <summary>
        /// Called on every ItemSelected the spinner raises, including those that follow a selection
        /// made by the DeliveryNumber setter.
        /// </summary>
        private ButtonClicked _deliveryNumberSelectionChanged;
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Parallel to the spinner: _deliveries[n] is the entry at spinner position n.
        /// AddDeliveryNumber and ClearDeliveries update both together.
        /// </summary>
        private List<DeliveryEntry> _deliveries = new List<DeliveryEntry>();

        /// <summary>
        /// One entry of the delivery list: the number, the text shown for it and the delivery.
        /// </summary>
        private class DeliveryEntry
        {
            /// <summary>
            /// Number is what the DeliveryNumber getter returns; DisplayedText is the spinner
            /// caption, and the setter matches against both.
            /// </summary>
            public string Number;
            public string DisplayedText;
            public Delivery Delivery;
        }

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliverySelectDelivery);
            FindViewById<Spinner>(Resource.Id.DeliverySelectDeliveryDeliveryNumber).ItemSelected += DeliverySelectDeliveryDeliveryNumber_ItemSelected;
            ClearSpinnerStringSelection(Resource.Id.DeliverySelectDeliveryDeliveryNumber);
            FindViewById<Button>(Resource.Id.DeliverySelectDeliveryOk).Click += DeliverySelectDeliveryOk_Click;
        }
        #endregion

        #region --- IDeliverySelectDeliveryView impl. ---
        /// <summary>
        /// The number of the selected delivery (empty when none is selected). Setting selects the
        /// entry whose displayed text, or number, is the value.
        /// </summary>
        public string DeliveryNumber
        {
            get
            {
                // Returns the stored number, not the shown text. When the position is -1 or past
                // the list, it returns string.Empty rather than null.
                int position = FindViewById<Spinner>(Resource.Id.DeliverySelectDeliveryDeliveryNumber).SelectedItemPosition;
                return position >= 0 && position < _deliveries.Count ? _deliveries[position].Number : string.Empty;
            }
            set
            {
                // Tests both fields of each entry in list order, so the first entry whose text or
                // number matches wins. For example, with entries ("A1", "A1 first") and ("B2", "B2
                // second"), both "B2" and "B2 second" give position 1. An unknown value leaves the
                // selection unchanged.
                int position = _deliveries.FindIndex(entry => entry.DisplayedText.Equals(value) || entry.Number.Equals(value));
                if (position >= 0)
                {
                    // Posted to the UI thread, so it may take effect after the setter returns. A
                    // changed selection then reaches _deliveryNumberSelectionChanged through
                    // ItemSelected.
                    RunOnUiThread(() => FindViewById<Spinner>(Resource.Id.DeliverySelectDeliveryDeliveryNumber).SetSelection(position));
                }
            }
        }

        public string CustomerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectDeliveryCustomerNoLabel, value); }
        }

        public string CustomerNameLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectDeliveryCustomerNameLabel, value); }
        }

        public string CustomerAddressLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectDeliveryCustomerAddressLabel, value); }
        }

        public string DeliveryNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectDeliveryDeliveryNumberLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliverySelectDeliveryOk, value); }
        }

        public ButtonClicked DeliveryNumberSelectionChanged
        {
            get { return _deliveryNumberSelectionChanged; }
            set { _deliveryNumberSelectionChanged = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public void AddDeliveryNumber(string number, string displayedText, Delivery delivery)
        {
            // Appends; entries build up until ClearDeliveries is called. Duplicate numbers are
            // kept, and the setter then picks the first one.
            DeliveryEntry entry = new DeliveryEntry();
            entry.Number = number;
            entry.DisplayedText = displayedText;
            entry.Delivery = delivery;
            _deliveries.Add(entry);
            AddSpinnerStringSelectionItem(Resource.Id.DeliverySelectDeliveryDeliveryNumber, displayedText);
        }

        public void ClearDeliveries()
        {
            _deliveries.Clear();
            ClearSpinnerStringSelection(Resource.Id.DeliverySelectDeliveryDeliveryNumber);
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// The event arguments are ignored; the presenter reads the new choice through
        /// DeliveryNumber.
        /// </summary>
        private void DeliverySelectDeliveryDeliveryNumber_ItemSelected(object sender, EventArgs e)
        {
            PerformButtonClicked(_deliveryNumberSelectionChanged);
        }

        private void DeliverySelectDeliveryOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
