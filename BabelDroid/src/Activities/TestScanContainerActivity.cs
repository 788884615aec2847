/*
 * Android screen for scanning containers in a test flow: it inflates its layout, prepares the
 * container list through the base class, and forwards two button clicks to delegates assigned from
 * outside. Texts and the enabled state flow one way, from properties into widgets. Barcode is read
 * back from its text field each time it is asked. The click handlers read the delegate fields at
 * click time, so a delegate set after OnCreate still takes effect. Every widget property needs
 * OnCreate to have run first, because before SetContentView the id lookups find no view.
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
    /// The screen of ITestScanContainerView.
    /// </summary>
    [Activity(Label = "TestScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TestScanContainerActivity : AContainerListActivity, ITestScanContainerView
    {
        /// <summary>
        /// Delegate run when OK is tapped; it stays null until set through OkButtonClickedEvent.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _completeButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TestScanContainer);
            // Comes after SetContentView because the list id belongs to the layout set on the line
            // above.
            InitAdapter(Resource.Id.TestScanContainerContainerList);
            FindViewById<Button>(Resource.Id.TestScanContainerOk).Click += TestScanContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.TestScanContainerComplete).Click += TestScanContainerCompleteButtonClickedEvent_Click;
        }
        #endregion

        #region --- ITestScanContainerView impl. ---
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

        public String Barcode
        {
            // No value is cached: each read returns the field's current text, including whatever
            // was typed or scanned since the last read.
            get { return FindViewById<EditText>(Resource.Id.TestScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.TestScanContainerBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.TestScanContainerBarcodeLabel, value); }
        }

        public String CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.TestScanContainerComplete, value); }
        }

        public Boolean CompleteEnabled
        {
            // Write-only, so there is no way to query whether Complete is currently enabled.
            set { SetViewItemEnabled(Resource.Id.TestScanContainerComplete, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TestScanContainerOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void TestScanContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void TestScanContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }
        #endregion
    }
}
