using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Load;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ILoadEnterSapDocNumberView.
    /// </summary>
    [Activity(Label = "LoadEnterSapDocNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class LoadEnterSapDocNumberActivity : AActivity, ILoadEnterSapDocNumberView
    {
        private ButtonClicked _addButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LoadEnterSapDocNumber);
            FindViewById<Button>(Resource.Id.LoadEnterSapDocNumberAdd).Click += LoadEnterSapDocNumberAdd_Click;
            FindViewById<Button>(Resource.Id.LoadEnterSapDocNumberOk).Click += LoadEnterSapDocNumberOk_Click;
        }
        #endregion

        #region --- ILoadEnterSapDocNumberView impl. ---
        public ButtonClicked AddButtonClicked
        {
            get { return _addButtonClicked; }
            set { _addButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string AddButtonText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberAdd, value); }
        }

        public string DeliveryNodeText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberDeliveryNode, value); }
        }

        public string DeliveryTourNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberDeliveryTourNumberLabel, value); }
        }

        public string LoadedLabelText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberLoadedLabel, value); }
        }

        public string Number
        {
            get { return FindViewById<EditText>(Resource.Id.LoadEnterSapDocNumberNumber).Text; }
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberNumber, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberOk, value); }
        }

        public string TourNodeText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberTourNode, value); }
        }

        public void AddDelivery(Delivery delivery)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void Clear()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetShipment(Shipment shipment)
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void LoadEnterSapDocNumberAdd_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_addButtonClicked);
        }

        private void LoadEnterSapDocNumberOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
