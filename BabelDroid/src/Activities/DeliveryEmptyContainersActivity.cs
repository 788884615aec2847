/*
 * Shows the empty-containers screen and serves IDeliveryEmptyContainersView. Through it an action
 * sets texts, the delivery number, the barcode and the product list, reads back the typed delivery
 * number and barcode, and installs four callbacks. OnCreate inflates the layout, binds the product
 * list and subscribes the OK, Cancel, Save and change-product buttons to private handlers. Each
 * handler hands its stored callback to PerformButtonClicked when pressed. The action can also
 * relabel the change-product button, enable or disable it, and show or hide it.
 * ConfigurationChanges keeps the activity alive across rotation and keyboard changes, so the
 * stored callbacks are not lost then.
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
    /// The screen of IDeliveryEmptyContainersView.
    /// </summary>
    [Activity(Label = "DeliveryEmptyContainersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryEmptyContainersActivity : AProductListActivity, IDeliveryEmptyContainersView
    {
        /// <summary>
        /// Set by the action through the matching properties and read only at click time. The
        /// button with id DeliveryEmptyContainersChangeProduct is the one that fires
        /// _selectProductButtonClicked.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _saveButtonClicked;
        private ButtonClicked _selectProductButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Inflating first is required: InitAdapter and every FindViewById below look up views
            // in this layout. A view that is not found would make the Click subscription throw.
            SetContentView(Resource.Layout.DeliveryEmptyContainers);
            InitAdapter(Resource.Id.DeliveryEmptyContainersProductList);
            FindViewById<Button>(Resource.Id.DeliveryEmptyContainersOk).Click += DeliveryEmptyContainersOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryEmptyContainersCancel).Click += DeliveryEmptyContainersCancel_Click;
            FindViewById<Button>(Resource.Id.DeliveryEmptyContainersSave).Click += DeliveryEmptyContainersSave_Click;
            // The change-product button raises the select-product callback; both names refer to
            // the same button.
            FindViewById<Button>(Resource.Id.DeliveryEmptyContainersChangeProduct).Click += DeliveryEmptyContainersSelectProduct_Click;
        }
        #endregion

        #region --- IDeliveryEmptyContainersView impl. ---
        public string DeliveryNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersDeliveryNoLabel, value); }
        }

        public string DeliveryNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryEmptyContainersDeliveryNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersDeliveryNumber, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersBarcodeLabel, value); }
        }

        public string Barcode
        {
            // Reads the live EditText text, so a scanned or typed barcode is returned even if the
            // action never set one.
            get { return FindViewById<EditText>(Resource.Id.DeliveryEmptyContainersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersBarcode, value); }
        }

        public string ScannedQuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersScannedQuantityLabel, value); }
        }

        public string ScannedQuantityValueLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersScannedQuantityValueLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersOk, value); }
        }

        public bool ProductListFullSize
        {
            // Kept as the checked state of a checkbox. There is no getter, so the action cannot
            // read the value back through this property.
            set { SetCheckBoxChecked(Resource.Id.DeliveryEmptyContainersProductListFullSize, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public void SetDeliveryItems(List<IProductItem> items)
        {
            // Hands the items to the product list bound to DeliveryEmptyContainersProductList in
            // OnCreate.
            SetItems(items);
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersCancel, value); }
        }

        public string SaveButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersSave, value); }
        }

        public string ChangeProductButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEmptyContainersChangeProduct, value); }
        }

        public bool ChangeProductEnabled
        {
            // ChangeProductEnabled and ChangeProductVisible act on the same button independently,
            // so the action can leave it on screen but disabled.
            set { SetViewItemEnabled(Resource.Id.DeliveryEmptyContainersChangeProduct, value); }
        }

        public bool ChangeProductVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryEmptyContainersChangeProduct, value); }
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

        public ButtonClicked SelectProductButtonClicked
        {
            get { return _selectProductButtonClicked; }
            set { _selectProductButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryEmptyContainersOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryEmptyContainersCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void DeliveryEmptyContainersSave_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_saveButtonClicked);
        }

        /// <summary>
        /// Like the other handlers, this one picks up the callback as it is stored at the moment of
        /// the click.
        /// </summary>
        private void DeliveryEmptyContainersSelectProduct_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_selectProductButtonClicked);
        }
        #endregion
    }
}
