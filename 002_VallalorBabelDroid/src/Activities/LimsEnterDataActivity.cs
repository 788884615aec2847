using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Lims;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ILimsEnterDataView.
    /// </summary>
    [Activity(Label = "LimsEnterDataActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class LimsEnterDataActivity : AActivity, ILimsEnterDataView
    {
        private ButtonClicked _okButtonClicked;
        private OrderTypeSelected _orderTypeSelected;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LimsEnterData);
            FindViewById<Button>(Resource.Id.LimsEnterDataOk).Click += LimsEnterDataOk_Click;
        }
        #endregion

        #region --- ILimsEnterDataView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public OrderTypeSelected OrderTypeSelected
        {
            get { return _orderTypeSelected; }
            set { _orderTypeSelected = value; }
        }

        public string ProcessOrderNumber
        {
            get { return FindViewById<EditText>(Resource.Id.LimsEnterDataProcessOrderNumber).Text; }
            set { SetTextViewValue(Resource.Id.LimsEnterDataProcessOrderNumber, value); }
        }

        public string SalesOrderNumber
        {
            get { return FindViewById<EditText>(Resource.Id.LimsEnterDataSalesOrderNumber).Text; }
            set { SetTextViewValue(Resource.Id.LimsEnterDataSalesOrderNumber, value); }
        }

        public string SalesOrderItem
        {
            get { return FindViewById<EditText>(Resource.Id.LimsEnterDataSalesOrderItem).Text; }
            set { SetTextViewValue(Resource.Id.LimsEnterDataSalesOrderItem, value); }
        }

        public string OrderTypeLabelText
        {
            set { SetTextViewValue(Resource.Id.LimsEnterDataOrderTypeLabel, value); }
        }

        public string ProcessOrderNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.LimsEnterDataProcessOrderNumberLabel, value); }
        }

        public string SalesOrderNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.LimsEnterDataSalesOrderNumberLabel, value); }
        }

        public string SalesOrderItemLabelText
        {
            set { SetTextViewValue(Resource.Id.LimsEnterDataSalesOrderItemLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.LimsEnterDataOk, value); }
        }

        public bool DisplayProcessOrder
        {
            get { return FindViewById<CheckBox>(Resource.Id.LimsEnterDataDisplayProcessOrder).Checked; }
            set { SetCheckBoxChecked(Resource.Id.LimsEnterDataDisplayProcessOrder, value); }
        }

        public bool DisplaySalesOrder
        {
            get { return FindViewById<CheckBox>(Resource.Id.LimsEnterDataDisplaySalesOrder).Checked; }
            set { SetCheckBoxChecked(Resource.Id.LimsEnterDataDisplaySalesOrder, value); }
        }

        public void AddOrderType(ComboBoxItem orderType)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void ResetOrderTypes()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetSelectedOrderType(ComboBoxItem orderType)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public string GetSelectedOrderType()
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void LimsEnterDataOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
