/*
 * Shows the pallet scan screen with a barcode field and Cancel and OK buttons. The driving code
 * sets the label and button texts, reads Barcode, and assigns CancelClicked and OkClicked, which
 * the click handlers pass to PerformButtonClicked when the buttons are pressed.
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
    /// The screen of IPalletScanPalletView.
    /// </summary>
    [Activity(Label = "PalletScanPalletActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class PalletScanPalletActivity : AActivity, IPalletScanPalletView
    {
        /// <summary>
        /// Assigned through the properties below and read at click time, so they can be set after
        /// OnCreate.
        /// </summary>
        private ButtonClicked _cancelClicked;
        private ButtonClicked _okClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the buttons can be found and wired.
            SetContentView(Resource.Layout.PalletScanPallet);
            FindViewById<Button>(Resource.Id.PalletScanPalletCancel).Click += PalletScanPalletCancel_Click;
            FindViewById<Button>(Resource.Id.PalletScanPalletOk).Click += PalletScanPalletOk_Click;
        }
        #endregion

        #region --- IPalletScanPalletView impl. ---
        public ButtonClicked CancelClicked
        {
            get { return _cancelClicked; }
            set { _cancelClicked = value; }
        }

        public ButtonClicked OkClicked
        {
            get { return _okClicked; }
            set { _okClicked = value; }
        }

        public String Barcode
        {
            // Reads the field's current text on each call rather than a stored copy.
            get { return FindViewById<EditText>(Resource.Id.PalletScanPalletBarcode).Text; }
            set { SetTextViewValue(Resource.Id.PalletScanPalletBarcode, value); }
        }

        public String BarcodeLabelText
        {
            // Write-only, like the other text properties: the screen keeps no copy of the strings.
            set { SetTextViewValue(Resource.Id.PalletScanPalletBarcodeLabel, value); }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.PalletScanPalletCancel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.PalletScanPalletOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Passes whichever delegate is assigned at the moment of the click.
        /// </summary>
        private void PalletScanPalletCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelClicked);
        }

        private void PalletScanPalletOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okClicked);
        }
        #endregion
    }
}
