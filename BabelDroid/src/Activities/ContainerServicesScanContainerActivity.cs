/*
 * Backs a scanning step on the inherited container list. OnCreate binds that list through
 * InitAdapter and wires the OK and complete buttons, whose handlers hand the stored callbacks to
 * PerformButtonClicked. The presenter sets captions, reads the current barcode from the edit
 * field, and can enable or disable the complete button.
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
    /// The screen of IContainerServicesScanContainerView.
    /// </summary>
    [Activity(Label = "ContainerServicesScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ContainerServicesScanContainerActivity : AContainerListActivity, IContainerServicesScanContainerView
    {
        /// <summary>
        /// Set through the OkButtonClickedEvent and CompleteButtonClickedEvent properties. The
        /// handlers read them at click time, so assigning them later still works.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _completeButtonClickedEvent;

        #region --- View overrides ---
        /// <summary>
        /// The layout is set before InitAdapter and the button lookups, all of which use ids from
        /// it. The configuration changes declared on the class keep rotation from recreating the
        /// activity and dropping these subscriptions.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ContainerServicesScanContainer);
            InitAdapter(Resource.Id.ContainerServicesScanContainerContainerList);
            FindViewById<Button>(Resource.Id.ContainerServicesScanContainerOk).Click += ContainerServicesScanContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.ContainerServicesScanContainerComplete).Click += ContainerServicesScanContainerCompleteButtonClickedEvent_Click;
        }
        #endregion

        #region --- IContainerServicesScanContainerView impl. ---
        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.ContainerServicesScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.ContainerServicesScanContainerBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesScanContainerBarcodeLabel, value); }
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
            set { SetTextViewValue(Resource.Id.ContainerServicesScanContainerOk, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesScanContainerComplete, value); }
        }

        /// <summary>
        /// A disabled button delivers no Click, so the complete callback cannot run while this is
        /// false.
        /// </summary>
        public bool CompleteEnabled
        {
            set { SetViewItemEnabled(Resource.Id.ContainerServicesScanContainerComplete, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Ignores sender and event data. Only the stored callback decides what OK does with the
        /// barcode.
        /// </summary>
        private void ContainerServicesScanContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void ContainerServicesScanContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }
        #endregion
    }
}
