/*
 * Collects order data: the user picks an order type from a spinner, then fills in either a process
 * order number or a sales order number and item. Choosing a type raises OrderTypeSelected with the
 * chosen ComboBoxItem; the presenter then sets DisplayProcessOrder and DisplaySalesOrder, so which
 * fields are visible is decided outside this class. The order types are filled through
 * ResetOrderTypes and AddOrderType and read back as a value. OK hands its stored delegate to
 * PerformButtonClicked.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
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
        /// <summary>
        /// Action for an order type choice; while it is null, selections are ignored.
        /// </summary>
        private OrderTypeSelected _orderTypeSelected;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LimsEnterData);
            FindViewById<Button>(Resource.Id.LimsEnterDataOk).Click += LimsEnterDataOk_Click;
            // Subscribed before any item exists, because the handler itself skips a selection when
            // no item or no delegate is available.
            FindViewById<Spinner>(Resource.Id.LimsEnterDataOrderType).ItemSelected += LimsEnterDataOrderType_ItemSelected;
            // The list stays empty until the presenter adds order types.
            ClearComboBox(Resource.Id.LimsEnterDataOrderType);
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

        /// <summary>
        /// Shows the process order field, for the process order type.
        /// </summary>
        public bool DisplayProcessOrder
        {
            // Reports the number field only, because the setter switches its label in step with
            // it.
            get { return GetVisibility(FindViewById(Resource.Id.LimsEnterDataProcessOrderNumber).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.LimsEnterDataProcessOrderNumber, value);
                SetViewVisibility(Resource.Id.LimsEnterDataProcessOrderNumberLabel, value);
            }
        }

        /// <summary>
        /// Shows the sales order and item fields, for the sales order type.
        /// </summary>
        public bool DisplaySalesOrder
        {
            get { return GetVisibility(FindViewById(Resource.Id.LimsEnterDataSalesOrderNumber).Visibility); }
            set
            {
                // All four views change together, so number and item are shown or hidden as one
                // sales order block.
                SetViewVisibility(Resource.Id.LimsEnterDataSalesOrderNumber, value);
                SetViewVisibility(Resource.Id.LimsEnterDataSalesOrderNumberLabel, value);
                SetViewVisibility(Resource.Id.LimsEnterDataSalesOrderItem, value);
                SetViewVisibility(Resource.Id.LimsEnterDataSalesOrderItemLabel, value);
            }
        }

        /// <summary>
        /// Each call appends in call order, so call ResetOrderTypes before a refill to avoid
        /// duplicate entries.
        /// </summary>
        public void AddOrderType(ComboBoxItem orderType)
        {
            AddComboBoxItem(Resource.Id.LimsEnterDataOrderType, orderType);
        }

        public void ResetOrderTypes()
        {
            ClearComboBox(Resource.Id.LimsEnterDataOrderType);
        }

        public void SetSelectedOrderType(ComboBoxItem orderType)
        {
            // Selects by Value, not by the item instance, so any item with the same value picks
            // the existing entry whatever its text.
            SelectComboBoxValue(Resource.Id.LimsEnterDataOrderType, orderType.Value);
        }

        /// <summary>
        /// The value (ComboBoxItem.Value) of the selected order type.
        /// </summary>
        public string GetSelectedOrderType()
        {
            return GetComboBoxValue(Resource.Id.LimsEnterDataOrderType);
        }
        #endregion

        #region --- button clicked handlers ---
        private void LimsEnterDataOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        /// <summary>
        /// A selected order type is handed to the action, which shows the fields of that type.
        /// </summary>
        private void LimsEnterDataOrderType_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Copied once, so the delegate checked for null is the one the lambda calls.
            OrderTypeSelected orderTypeSelected = _orderTypeSelected;
            // May be null, for example while the list is empty; then nothing is raised.
            ComboBoxItem orderType = GetSelectedComboBoxItem(Resource.Id.LimsEnterDataOrderType);
            if (orderTypeSelected == null || orderType == null)
            {
                return;
            }
            // Routed through PerformButtonClicked like a button click, with the chosen item
            // captured now.
            PerformButtonClicked(() => orderTypeSelected(orderType));
        }
        #endregion
    }
}
