/*
 * Shows the deliver-containers screen and talks to an action only through
 * IDeliveryDeliverContainersView. The action pushes in label texts, the delivery number, the
 * barcode and the product list, reads the typed delivery number and barcode back, and installs
 * three callbacks. OnCreate inflates the layout, binds the product list and wires the OK, Cancel
 * and Save buttons to private handlers. Each handler passes the callback stored at the moment of
 * the click to PerformButtonClicked, so a callback set or replaced after OnCreate still takes
 * effect. The ConfigurationChanges flags keep Android from recreating the activity on rotation or
 * keyboard change, so the stored callbacks survive those events.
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
    /// The screen of IDeliveryDeliverContainersView.
    /// </summary>
    [Activity(Label = "DeliveryDeliverContainersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryDeliverContainersActivity : AProductListActivity, IDeliveryDeliverContainersView
    {
        /// <summary>
        /// Callbacks installed by the action through the matching properties. The click handlers
        /// read them only when a button is pressed, so any of them may still be null until the
        /// action sets it.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _saveButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be inflated before InitAdapter and the FindViewById calls below,
            // which look up views in it. Without it, FindViewById returns null and subscribing to
            // Click throws.
            SetContentView(Resource.Layout.DeliveryDeliverContainers);
            InitAdapter(Resource.Id.DeliveryDeliverContainersProductList);
            FindViewById<Button>(Resource.Id.DeliveryDeliverContainersOk).Click += DeliveryDeliverContainersOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryDeliverContainersCancel).Click += DeliveryDeliverContainersCancel_Click;
            FindViewById<Button>(Resource.Id.DeliveryDeliverContainersSave).Click += DeliveryDeliverContainersSave_Click;
        }
        #endregion

        #region --- IDeliveryDeliverContainersView impl. ---
        public string DeliveryNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersDeliveryNoLabel, value); }
        }

        public string DeliveryNumber
        {
            // Reads the EditText's current text, so the action sees what the user typed or
            // scanned, not only the last value it set itself.
            get { return FindViewById<EditText>(Resource.Id.DeliveryDeliverContainersDeliveryNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersDeliveryNumber, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersBarcodeLabel, value); }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryDeliverContainersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersBarcode, value); }
        }

        public string ScannedQuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersScannedQuantityLabel, value); }
        }

        public string ScannedQuantityValueLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersScannedQuantityValueLabel, value); }
        }

        /// <summary>
        /// Button texts go through SetTextViewValue because an Android Button is a TextView.
        /// </summary>
        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersOk, value); }
        }

        public bool ProductListFullSize
        {
            // Write-only: the flag is kept as the checked state of a checkbox in the layout, and
            // nothing here reads it back.
            set { SetCheckBoxChecked(Resource.Id.DeliveryDeliverContainersProductListFullSize, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public void SetDeliveryItems(List<IProductItem> items)
        {
            // Forwards the list to the product list that InitAdapter bound to
            // DeliveryDeliverContainersProductList in OnCreate.
            SetItems(items);
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersCancel, value); }
        }

        public string SaveButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryDeliverContainersSave, value); }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public ButtonClicked SaveButtonClicked
        {
            get { return _saveButtonClicked; }
            set { _saveButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryDeliverContainersOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryDeliverContainersCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void DeliveryDeliverContainersSave_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_saveButtonClicked);
        }
        #endregion
    }
}
