/*
 * A screen with a sales order number field, an item number field and an OK button. Clicking OK
 * reads both fields and passes them, order number first, to the OkButtonClicked action through
 * PerformButtonClicked. Label and button texts are set through write-only properties. The two
 * number properties read their EditText on every call, so the driving code always sees the current
 * typing.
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
    /// The screen of ISortEnterSalesOrderItemNoView.
    /// </summary>
    [Activity(Label = "SortEnterSalesOrderItemNoActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortEnterSalesOrderItemNoActivity : AActivity, ISortEnterSalesOrderItemNoView
    {
        /// <summary>
        /// Null until the driving code sets it; a click then does nothing.
        /// </summary>
        private OrderNumberEntered _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortEnterSalesOrderItemNo);
            // Only the OK button gets a handler; the two number fields raise no events that this
            // class handles.
            FindViewById<Button>(Resource.Id.SortEnterSalesOrderItemNoOk).Click += SortEnterSalesOrderItemNoOk_Click;
        }
        #endregion

        #region --- ISortEnterSalesOrderItemNoView impl. ---
        public OrderNumberEntered OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public String InfoLabelText
        {
            set { SetTextViewValue(Resource.Id.SortEnterSalesOrderItemNoInfoLabel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortEnterSalesOrderItemNoOk, value); }
        }

        public String OrderItemLabelText
        {
            set { SetTextViewValue(Resource.Id.SortEnterSalesOrderItemNoOrderItemLabel, value); }
        }

        public String OrderItemNumberText
        {
            // Read from the field each time, not kept in a field.
            get { return FindViewById<EditText>(Resource.Id.SortEnterSalesOrderItemNoOrderItemNumber).Text; }
            set { SetTextViewValue(Resource.Id.SortEnterSalesOrderItemNoOrderItemNumber, value); }
        }

        public String OrderNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.SortEnterSalesOrderItemNoOrderNumberLabel, value); }
        }

        public String OrderNumberText
        {
            // Read from the field each time, like OrderItemNumberText.
            get { return FindViewById<EditText>(Resource.Id.SortEnterSalesOrderItemNoOrderNumber).Text; }
            set { SetTextViewValue(Resource.Id.SortEnterSalesOrderItemNoOrderNumber, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// OK hands the entered sales order number and item number to the action.
        /// </summary>
        private void SortEnterSalesOrderItemNoOk_Click(object sender, EventArgs e)
        {
            // The local copy makes the lambda call the action that was present at click time, even
            // if the property changes before the lambda runs.
            OrderNumberEntered okButtonClicked = _okButtonClicked;
            if (okButtonClicked == null)
            {
                return;
            }
            // Both texts are captured before the lambda is built. Their order, order number then
            // item number, matches the OrderNumberEntered call below.
            string orderNumber = OrderNumberText;
            string orderItemNumber = OrderItemNumberText;
            PerformButtonClicked(() => okButtonClicked(orderNumber, orderItemNumber));
        }
        #endregion
    }
}
