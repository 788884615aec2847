/*
 * Android screen for a delivery's claimed containers, with a delivery number and barcode entry, a
 * scanned-quantity display, a product list and five buttons. OnCreate loads the layout, gives the
 * product list view to the list base class and hooks each button's Click event to a private
 * handler. A presenter drives the screen through the interface properties. Text setters push
 * strings into views, and getters read the current contents of the edit fields and the checkbox.
 * The ButtonClicked properties store callbacks that the click handlers later pass to
 * PerformButtonClicked.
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
    /// The screen of IDeliveryClaimedContainersView.
    /// </summary>
    [Activity(Label = "DeliveryClaimedContainersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryClaimedContainersActivity : AProductListActivity, IDeliveryClaimedContainersView
    {
        /// <summary>
        /// Callbacks set by the presenter through the matching properties. Each stays null until
        /// assigned. Each click handler reads its field only when the button is pressed, so a
        /// callback assigned after OnCreate still takes effect.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _saveButtonClicked;
        private ButtonClicked _printButtonClicked;
        private ButtonClicked _selectProductButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before InitAdapter and the FindViewById calls below.
            // Otherwise the views are not found, and subscribing to Click on a null result throws
            // a NullReferenceException.
            SetContentView(Resource.Layout.DeliveryClaimedContainers);
            // The product list view is bound here, before the presenter can call SetDeliveryItems,
            // which passes its items on to the same base class.
            InitAdapter(Resource.Id.DeliveryClaimedContainersProductList);
            FindViewById<Button>(Resource.Id.DeliveryClaimedContainersOk).Click += DeliveryClaimedContainersOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryClaimedContainersCancel).Click += DeliveryClaimedContainersCancel_Click;
            FindViewById<Button>(Resource.Id.DeliveryClaimedContainersSave).Click += DeliveryClaimedContainersSave_Click;
            FindViewById<Button>(Resource.Id.DeliveryClaimedContainersPrint).Click += DeliveryClaimedContainersPrint_Click;
            FindViewById<Button>(Resource.Id.DeliveryClaimedContainersChangeProduct).Click += DeliveryClaimedContainersSelectProduct_Click;
        }
        #endregion

        #region --- IDeliveryClaimedContainersView impl. ---
        public string DeliveryNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersDeliveryNoLabel, value); }
        }

        public string DeliveryNumber
        {
            // Reads the live text of the edit field on each access, so the value is whatever the
            // user has typed; this class keeps no copy.
            get { return FindViewById<EditText>(Resource.Id.DeliveryClaimedContainersDeliveryNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersDeliveryNumber, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersBarcodeLabel, value); }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryClaimedContainersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersBarcode, value); }
        }

        public string ScannedQuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersScannedQuantityLabel, value); }
        }

        public string ScannedQuantityValueLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersScannedQuantityValueLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersOk, value); }
        }

        /// <summary>
        /// Write-only. The full-size flag is kept as the checked state of a checkbox in the layout,
        /// not in a field of this class.
        /// </summary>
        public bool ProductListFullSize
        {
            set { SetCheckBoxChecked(Resource.Id.DeliveryClaimedContainersProductListFullSize, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        /// <summary>
        /// The list is handed to the base class as given, and this class keeps no reference to it.
        /// </summary>
        public void SetDeliveryItems(List<IProductItem> items)
        {
            SetItems(items);
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersCancel, value); }
        }

        public string SaveButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersSave, value); }
        }

        public string PrintButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersPrint, value); }
        }

        public string ChangeProductButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryClaimedContainersChangeProduct, value); }
        }

        /// <summary>
        /// Only the button's enabled state is changed; the stored _printButtonClicked callback is
        /// left untouched.
        /// </summary>
        public bool PrintEnabled
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryClaimedContainersPrint, value); }
        }

        public bool ChangeProductEnabled
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryClaimedContainersChangeProduct, value); }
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

        public ButtonClicked PrintButtonClicked
        {
            get { return _printButtonClicked; }
            set { _printButtonClicked = value; }
        }

        public ButtonClicked SelectProductButtonClicked
        {
            get { return _selectProductButtonClicked; }
            set { _selectProductButtonClicked = value; }
        }

        public bool BarcodeMode
        {
            // The barcode-mode flag lives in a checkbox, so reading it returns the current Checked
            // state and writing it goes through the base helper.
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryClaimedContainersBarcodeMode).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryClaimedContainersBarcodeMode, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each of the five handlers only forwards its own stored callback to PerformButtonClicked
        /// and ignores the sender and event arguments.
        /// </summary>
        private void DeliveryClaimedContainersOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryClaimedContainersCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void DeliveryClaimedContainersSave_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_saveButtonClicked);
        }

        private void DeliveryClaimedContainersPrint_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_printButtonClicked);
        }

        private void DeliveryClaimedContainersSelectProduct_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_selectProductButtonClicked);
        }
        #endregion
    }
}
