/*
 * Android screen for unloading containers: it lists product items through the product list base,
 * takes a scanned barcode, and forwards OK, Complete and Check clicks to delegates assigned from
 * outside. The list is filled through SetUnloadItems and emptied through ClearPickedList, which
 * clears the adapter directly. The button with the id UnloadScanContainersCancel raises
 * CompleteButtonClicked, while its caption comes from CancelButtonText, so both names refer to one
 * widget. Barcode is read back from its field on each access.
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
    /// The screen of IUnloadScanContainersView.
    /// </summary>
    [Activity(Label = "UnloadScanContainersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class UnloadScanContainersActivity : AProductListActivity, IUnloadScanContainersView
    {
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _completeButtonClicked;
        /// <summary>
        /// Delegate for the Check button; null until the caller assigns it through
        /// CheckButtonClicked.
        /// </summary>
        private ButtonClicked _checkButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.UnloadScanContainers);
            // Comes after SetContentView, since the list id it receives belongs to that layout.
            InitAdapter(Resource.Id.UnloadScanContainersProductList);
            FindViewById<Button>(Resource.Id.UnloadScanContainersOk).Click += UnloadScanContainersOk_Click;
            // The Cancel-id button is wired to the Complete handler, so pressing it runs the
            // delegate held in _completeButtonClicked.
            FindViewById<Button>(Resource.Id.UnloadScanContainersCancel).Click += UnloadScanContainersComplete_Click;
            FindViewById<Button>(Resource.Id.UnloadScanContainersCheck).Click += UnloadScanContainersCheck_Click;
        }
        #endregion

        #region --- IUnloadScanContainersView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked CompleteButtonClicked
        {
            get { return _completeButtonClicked; }
            set { _completeButtonClicked = value; }
        }

        public ButtonClicked CheckButtonClicked
        {
            get { return _checkButtonClicked; }
            set { _checkButtonClicked = value; }
        }

        public String Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.UnloadScanContainersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.UnloadScanContainersBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.UnloadScanContainersBarcodeLabel, value); }
        }

        /// <summary>
        /// Captions the button that raises CompleteButtonClicked, because that button carries the
        /// Cancel id.
        /// </summary>
        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.UnloadScanContainersCancel, value); }
        }

        public String CheckButtonText
        {
            set { SetTextViewValue(Resource.Id.UnloadScanContainersCheck, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.UnloadScanContainersOk, value); }
        }

        public void SetUnloadItems(List<IProductItem> items)
        {
            // Hands the whole list to the base class's SetItems in one call; a null list is passed
            // on as is.
            SetItems(items);
        }

        /// <summary>
        /// Empties the list of picked items.
        /// </summary>
        public void ClearPickedList()
        {
            // Cleared at once, as SetUnloadItems fills it: a posted clear would wipe the list refilled after it.
            productListAdapter.ClearDisplayedData();
        }
        #endregion

        #region --- button clicked handlers ---
        private void UnloadScanContainersOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void UnloadScanContainersComplete_Click(object sender, EventArgs e)
        {
            // Reached from the Cancel-id button, through the wiring in OnCreate.
            PerformButtonClicked(_completeButtonClicked);
        }

        private void UnloadScanContainersCheck_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_checkButtonClicked);
        }
        #endregion
    }
}
