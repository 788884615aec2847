/*
 * Shows the start screen of the delivery flow. There the user types a delivery number or starts
 * one of several kinds of new delivery, syncs, deletes offline data or exits. Through
 * IDeliveryEnterDeliveryNumberView, the action sets the text of every button, the visibility of
 * most buttons and the enablement of OK and Sync. It also reads the delivery number and the
 * delete-offline-data checkbox, and installs eight separate callbacks. OnCreate wires each of the
 * eight buttons to its own private handler, which passes the callback stored at click time to
 * PerformButtonClicked. Visibility and callbacks are independent, so a button the action hides
 * keeps whatever callback it had.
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
    /// The screen of IDeliveryEnterDeliveryNumberView.
    /// </summary>
    [Activity(Label = "DeliveryEnterDeliveryNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryEnterDeliveryNumberActivity : AActivity, IDeliveryEnterDeliveryNumberView
    {
        /// <summary>
        /// One callback per button, each set by the action through its property and read only when
        /// that button is pressed. Any of them may be null until set.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _exitButtonClicked;
        private ButtonClicked _deleteOfflineDataButtonClicked;
        private ButtonClicked _newDeliveryButtonClicked;
        private ButtonClicked _newDeliveryOnCostcenterButtonClicked;
        private ButtonClicked _newDeliveryOnProductionOrderButtonClicked;
        private ButtonClicked _newDeliveryStockButtonClicked;
        private ButtonClicked _syncButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be inflated before the FindViewById calls below. Otherwise they
            // return null and the Click subscriptions throw.
            SetContentView(Resource.Layout.DeliveryEnterDeliveryNumber);
            // Each button has its own field, property and handler. Wiring a further button needs
            // all three plus a subscription here.
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberOk).Click += DeliveryEnterDeliveryNumberOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberExit).Click += DeliveryEnterDeliveryNumberExit_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberDeleteOfflineData).Click += DeliveryEnterDeliveryNumberDeleteOfflineData_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberNewDelivery).Click += DeliveryEnterDeliveryNumberNewDelivery_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryOnCostcenter).Click += DeliveryEnterDeliveryNumberNewDeliveryOnCostcenter_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryOnProductionOrder).Click += DeliveryEnterDeliveryNumberNewDeliveryOnProductionOrder_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryStock).Click += DeliveryEnterDeliveryNumberNewDeliveryStock_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterDeliveryNumberSync).Click += DeliveryEnterDeliveryNumberSync_Click;
        }
        #endregion

        #region --- IDeliveryEnterDeliveryNumberView impl. ---
        public string DeliveryNumber
        {
            // Returns the EditText's current text, that is, what the user typed, rather than a
            // cached value.
            get { return FindViewById<EditText>(Resource.Id.DeliveryEnterDeliveryNumberDeliveryNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberDeliveryNumber, value); }
        }

        public string DeliveryNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberDeliveryNoLabel, value); }
        }

        public string NewDeliveryButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberNewDelivery, value); }
        }

        /// <summary>
        /// Button texts are write-only. Each setter puts the text on the Button, which Android
        /// treats as a TextView, through SetTextViewValue.
        /// </summary>
        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberOk, value); }
        }

        public string NewDeliveryOnCostcenterButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryOnCostcenter, value); }
        }

        public string NewDeliveryOnProductionOrderText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryOnProductionOrder, value); }
        }

        public string ExitButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberExit, value); }
        }

        public string NewDeliveryStockButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryStock, value); }
        }

        public string SyncButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberSync, value); }
        }

        public string DeleteOfflineDataButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterDeliveryNumberDeleteOfflineData, value); }
        }

        public bool DeleteOfflineDataCheckBoxChecked
        {
            // Reads the checkbox directly, so the action sees the user's latest choice rather than
            // the value it last set.
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryEnterDeliveryNumberDeleteOfflineDataCheckBox).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryEnterDeliveryNumberDeleteOfflineDataCheckBox, value); }
        }

        public bool DeleteOfflineDataCheckBoxVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberDeleteOfflineDataCheckBox, value); }
        }

        /// <summary>
        /// The delete-offline-data button and its checkbox have separate visibility setters, so
        /// either can be shown without the other.
        /// </summary>
        public bool DeleteOfflineDataButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberDeleteOfflineData, value); }
        }

        public bool NewDeliveryVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberNewDelivery, value); }
        }

        /// <summary>
        /// DeliverStockVisible, DeliverOnCostcenterVisible and DeliverOnProductionOrderVisible
        /// control the NewDeliveryStock, NewDeliveryOnCostcenter and NewDeliveryOnProductionOrder
        /// buttons respectively.
        /// </summary>
        public bool DeliverStockVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryStock, value); }
        }

        public bool DeliverOnCostcenterVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryOnCostcenter, value); }
        }

        public bool DeliverOnProductionOrderVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberNewDeliveryOnProductionOrder, value); }
        }

        /// <summary>
        /// OK is the only one of the eight buttons without a visibility setter here; it can only be
        /// enabled or disabled.
        /// </summary>
        public bool ExitButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberExit, value); }
        }

        public bool SyncButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEnterDeliveryNumberSync, value); }
        }

        public bool OkButtonEnabled
        {
            // Reads the Enabled state from the button itself, not from a stored field.
            // SyncButtonEnabled has no such getter.
            get { return FindViewById(Resource.Id.DeliveryEnterDeliveryNumberOk).Enabled; }
            set { SetViewItemEnabled(Resource.Id.DeliveryEnterDeliveryNumberOk, value); }
        }

        public bool SyncButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryEnterDeliveryNumberSync, value); }
        }

        /// <summary>
        /// Replacing a callback takes effect at the next click, because the handlers read the field
        /// each time.
        /// </summary>
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked ExitButtonClicked
        {
            get { return _exitButtonClicked; }
            set { _exitButtonClicked = value; }
        }

        public ButtonClicked DeleteOfflineDataButtonClicked
        {
            get { return _deleteOfflineDataButtonClicked; }
            set { _deleteOfflineDataButtonClicked = value; }
        }

        public ButtonClicked NewDeliveryButtonClicked
        {
            get { return _newDeliveryButtonClicked; }
            set { _newDeliveryButtonClicked = value; }
        }

        public ButtonClicked NewDeliveryOnCostcenterButtonClicked
        {
            get { return _newDeliveryOnCostcenterButtonClicked; }
            set { _newDeliveryOnCostcenterButtonClicked = value; }
        }

        public ButtonClicked NewDeliveryOnProductionOrderButtonClicked
        {
            get { return _newDeliveryOnProductionOrderButtonClicked; }
            set { _newDeliveryOnProductionOrderButtonClicked = value; }
        }

        public ButtonClicked NewDeliveryStockButtonClicked
        {
            get { return _newDeliveryStockButtonClicked; }
            set { _newDeliveryStockButtonClicked = value; }
        }

        public ButtonClicked SyncButtonClicked
        {
            get { return _syncButtonClicked; }
            set { _syncButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each handler below forwards its own field to PerformButtonClicked. Pressing a button
        /// whose callback was never set passes null to that base method.
        /// </summary>
        private void DeliveryEnterDeliveryNumberOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberExit_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_exitButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberDeleteOfflineData_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_deleteOfflineDataButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberNewDelivery_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_newDeliveryButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberNewDeliveryOnCostcenter_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_newDeliveryOnCostcenterButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberNewDeliveryOnProductionOrder_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_newDeliveryOnProductionOrderButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberNewDeliveryStock_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_newDeliveryStockButtonClicked);
        }

        private void DeliveryEnterDeliveryNumberSync_Click(object sender, EventArgs e)
        {
            // SyncButtonEnabled and SyncButtonVisible let the action disable or hide this button
            // without touching the callback stored here.
            PerformButtonClicked(_syncButtonClicked);
        }
        #endregion
    }
}
