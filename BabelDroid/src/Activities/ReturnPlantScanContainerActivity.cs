/*
 * Shows the return plant container scan screen: a barcode field, a container list from the
 * AContainerListActivity base, and Complete and OK buttons. OnCreate sets the layout, binds the
 * base list adapter to the layout's container list, and wires the buttons. The driving code
 * assigns the two delegates and reads Barcode, and each click hands its delegate to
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
    /// The screen of IReturnPlantScanContainerView.
    /// </summary>
    [Activity(Label = "ReturnPlantScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ReturnPlantScanContainerActivity : AContainerListActivity, IReturnPlantScanContainerView
    {
        /// <summary>
        /// Assigned by the driving code and read at click time, so they may be set after OnCreate.
        /// </summary>
        private ButtonClicked _completeButtonClickedEvent;
        private ButtonClicked _okButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ReturnPlantScanContainer);
            // Must follow SetContentView, since InitAdapter is given a view id from this layout.
            InitAdapter(Resource.Id.ReturnPlantScanContainerContainerList);
            FindViewById<Button>(Resource.Id.ReturnPlantScanContainerComplete).Click += ReturnPlantScanContainerCompleteButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.ReturnPlantScanContainerOk).Click += ReturnPlantScanContainerOkButtonClickedEvent_Click;
        }
        #endregion

        #region --- IReturnPlantScanContainerView impl. ---
        public ButtonClicked CompleteButtonClickedEvent
        {
            get { return _completeButtonClickedEvent; }
            set { _completeButtonClickedEvent = value; }
        }

        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        public String Barcode
        {
            // Returns the field's current text on each call, not a stored copy.
            get { return FindViewById<EditText>(Resource.Id.ReturnPlantScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.ReturnPlantScanContainerBarcode, value); }
        }

        public String BarcodeLabelText
        {
            // The text setters are write-only; nothing here reads them back.
            set { SetTextViewValue(Resource.Id.ReturnPlantScanContainerBarcodeLabel, value); }
        }

        public String CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.ReturnPlantScanContainerComplete, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.ReturnPlantScanContainerOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Passes the delegate assigned when the click happens; a later reassignment takes effect
        /// on the next click.
        /// </summary>
        private void ReturnPlantScanContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }

        private void ReturnPlantScanContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }
        #endregion
    }
}
