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
        private ButtonClicked _deliveryNumberSelectionChanged;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliverySelectDelivery);
            FindViewById<Button>(Resource.Id.DeliverySelectDeliveryDeliveryNumberSelectionChanged).Click += DeliverySelectDeliveryDeliveryNumberSelectionChanged_Click;
            FindViewById<Button>(Resource.Id.DeliverySelectDeliveryOk).Click += DeliverySelectDeliveryOk_Click;
        }
        #endregion

        #region --- IDeliverySelectDeliveryView impl. ---
        public string DeliveryNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliverySelectDeliveryDeliveryNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliverySelectDeliveryDeliveryNumber, value); }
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
            throw new NotImplementedException();  // TODO(gen)
        }

        public void ClearDeliveries()
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliverySelectDeliveryDeliveryNumberSelectionChanged_Click(object sender, EventArgs e)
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
