/*
 * A scanning screen built on AProductListActivity. It has a barcode field, a product list set up
 * through InitAdapter, and three buttons: OK, Movement and Palletize. Each button hands its own
 * parameterless action to PerformButtonClicked, so the driving code reads the scanned barcode
 * through Barcode. The Palletize button alone can be switched on or off through
 * PalletizeButtonEnabled. Label and button texts are set through write-only properties.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ISortScanContainersView.
    /// </summary>
    [Activity(Label = "SortScanContainersActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortScanContainersActivity : AProductListActivity, ISortScanContainersView
    {
        /// <summary>
        /// One action per button; each is null until the driving code sets it.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _movementButtonClicked;
        private ButtonClicked _palletizeButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortScanContainers);
            // Called after SetContentView so that the product list id exists in the loaded layout.
            InitAdapter(Resource.Id.SortScanContainersProductList);
            FindViewById<Button>(Resource.Id.SortScanContainersOk).Click += SortScanContainersOk_Click;
            FindViewById<Button>(Resource.Id.SortScanContainersMovement).Click += SortScanContainersMovement_Click;
            FindViewById<Button>(Resource.Id.SortScanContainersPalletize).Click += SortScanContainersPalletize_Click;
        }
        #endregion

        #region --- ISortScanContainersView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked MovementButtonClicked
        {
            get { return _movementButtonClicked; }
            set { _movementButtonClicked = value; }
        }

        public ButtonClicked PalletizeButtonClicked
        {
            get { return _palletizeButtonClicked; }
            set { _palletizeButtonClicked = value; }
        }

        public String Barcode
        {
            // Read from the field on every call, because the button actions take no arguments.
            get { return FindViewById<EditText>(Resource.Id.SortScanContainersBarcode).Text; }
            set { SetTextViewValue(Resource.Id.SortScanContainersBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersBarcodeLabel, value); }
        }

        public String MovementButtonText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersMovement, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersOk, value); }
        }

        public Boolean PalletizeButtonEnabled
        {
            // Only the Palletize button has an enabled switch; OK and Movement have no such
            // property.
            set { SetViewItemEnabled(Resource.Id.SortScanContainersPalletize, value); }
        }

        public String PalletizeButtonText
        {
            set { SetTextViewValue(Resource.Id.SortScanContainersPalletize, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void SortScanContainersOk_Click(object sender, EventArgs e)
        {
            // The field's value at click time is passed, null included.
            PerformButtonClicked(_okButtonClicked);
        }

        private void SortScanContainersMovement_Click(object sender, EventArgs e)
        {
            // Same pattern as OK, for the Movement action.
            PerformButtonClicked(_movementButtonClicked);
        }

        private void SortScanContainersPalletize_Click(object sender, EventArgs e)
        {
            // Same pattern again, for the Palletize action.
            PerformButtonClicked(_palletizeButtonClicked);
        }
        #endregion
    }
}
