/*
 * Backs a scanning screen built on AContainerListActivity. OnCreate binds the inherited list to
 * this layout's list view through InitAdapter and attaches the OK and complete buttons, whose
 * handlers pass the stored callbacks to PerformButtonClicked on click. The presenter reads the
 * barcode from the edit field, sets captions and labels, shows the already-scanned text and the
 * quantity, and can enable or disable the complete button.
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
    /// The screen of IContainerListScanContainerView.
    /// </summary>
    [Activity(Label = "ContainerListScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ContainerListScanContainerActivity : AContainerListActivity, IContainerListScanContainerView
    {
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _completeButtonClickedEvent;

        #region --- View overrides ---
        /// <summary>
        /// InitAdapter is given a view id from this layout, so it comes after SetContentView. The
        /// buttons are wired once here, and the declared configuration changes keep the activity
        /// and its callbacks alive across rotation.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ContainerListScanContainer);
            InitAdapter(Resource.Id.ContainerListScanContainerContainerList);
            FindViewById<Button>(Resource.Id.ContainerListScanContainerOk).Click += ContainerListScanContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.ContainerListScanContainerComplete).Click += ContainerListScanContainerCompleteButtonClickedEvent_Click;
        }
        #endregion

        #region --- IContainerListScanContainerView impl. ---
        public string Barcode
        {
            // Read straight from the edit field each time, so the presenter sees the current input
            // rather than the last value it set.
            get { return FindViewById<EditText>(Resource.Id.ContainerListScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.ContainerListScanContainerBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.ContainerListScanContainerBarcodeLabel, value); }
        }

        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        public ButtonClicked CompleteButtonClickedEvent
        {
            get { return _completeButtonClickedEvent; }
            set { _completeButtonClickedEvent = value; }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerListScanContainerOk, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerListScanContainerComplete, value); }
        }

        /// <summary>
        /// Enabling is separate from the caption, so the complete button can stay visible with its
        /// text while a disabled button delivers no clicks.
        /// </summary>
        public bool CompleteEnabled
        {
            set { SetViewItemEnabled(Resource.Id.ContainerListScanContainerComplete, value); }
        }

        public string AlreadyScannedText
        {
            set { SetTextViewValue(Resource.Id.ContainerListScanContainerAlreadyScanned, value); }
        }

        public void SetQtyLabelText(string qty)
        {
            SetTextViewValue(Resource.Id.ContainerListScanContainerQtyLabel, qty);
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Forwards whichever callback is stored when the click happens. Any checks on the scanned
        /// barcode belong to that callback.
        /// </summary>
        private void ContainerListScanContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void ContainerListScanContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }
        #endregion
    }
}
