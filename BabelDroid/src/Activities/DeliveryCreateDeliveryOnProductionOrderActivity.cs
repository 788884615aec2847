/*
 * Android screen with a production order field, a header text field and OK and Cancel buttons.
 * OnCreate loads the layout and hooks both buttons to handlers, which pass the presenter's stored
 * callbacks to PerformButtonClicked. The string properties read the edit fields directly and write
 * through the base text helper, and the label and button-text setters are write-only.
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
    /// The screen of IDeliveryCreateDeliveryOnProductionOrderView.
    /// </summary>
    [Activity(Label = "DeliveryCreateDeliveryOnProductionOrderActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryCreateDeliveryOnProductionOrderActivity : AActivity, IDeliveryCreateDeliveryOnProductionOrderView
    {
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Callbacks stay null until the presenter sets them. They are read only when a button is
        /// pressed, so assigning them after OnCreate still works.
        /// </summary>
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout has to be loaded before the FindViewById calls, which otherwise return
            // null and make the Click subscriptions throw.
            SetContentView(Resource.Layout.DeliveryCreateDeliveryOnProductionOrder);
            FindViewById<Button>(Resource.Id.DeliveryCreateDeliveryOnProductionOrderOk).Click += DeliveryCreateDeliveryOnProductionOrderOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryCreateDeliveryOnProductionOrderCancel).Click += DeliveryCreateDeliveryOnProductionOrderCancel_Click;
        }
        #endregion

        #region --- IDeliveryCreateDeliveryOnProductionOrderView impl. ---
        public string ProductionOrder
        {
            // Getters read the current edit-field text on each call, so they return whatever the
            // user has typed so far, with no copy kept in this class.
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryOnProductionOrderProductionOrder).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOnProductionOrderProductionOrder, value); }
        }

        public string HeaderText
        {
            // HeaderText is read and written the same way as ProductionOrder; HeaderTextLabelText
            // below sets only its label.
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryOnProductionOrderHeader).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOnProductionOrderHeader, value); }
        }

        public string ProductionOrderLabelText
        {
            // Write-only, like the other label and button texts; nothing here reads them back.
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOnProductionOrderProductionOrderLabel, value); }
        }

        public string HeaderTextLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOnProductionOrderHeaderTextLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOnProductionOrderOk, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOnProductionOrderCancel, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Both handlers ignore their arguments and only forward the matching stored callback.
        /// </summary>
        private void DeliveryCreateDeliveryOnProductionOrderOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryCreateDeliveryOnProductionOrderCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
