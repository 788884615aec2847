/*
 * Backs a screen where a service is entered alongside the inherited container list. It has three
 * buttons whose Click handlers, attached in OnCreate, pass their stored callbacks to
 * PerformButtonClicked. The presenter assigns the callbacks, sets the captions and the service
 * label, and reads or prefills the service edit field; nothing else is read back.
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
    /// The screen of IContainerServicesSelectServiceView.
    /// </summary>
    [Activity(Label = "ContainerServicesSelectServiceActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ContainerServicesSelectServiceActivity : AContainerListActivity, IContainerServicesSelectServiceView
    {
        /// <summary>
        /// Each stays null until the presenter assigns it through its matching property. The
        /// handlers read the field only when a click arrives.
        /// </summary>
        private ButtonClicked _individualButtonClickedEvent;
        private ButtonClicked _continueButtonClickedEvent;
        private ButtonClicked _okButtonClickedEvent;

        #region --- View overrides ---
        /// <summary>
        /// The layout comes first, then InitAdapter and the button lookups, since all of them
        /// resolve ids in it. Without SetContentView, FindViewById would return null and the Click
        /// subscriptions would throw.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ContainerServicesSelectService);
            InitAdapter(Resource.Id.ContainerServicesSelectServiceContainerList);
            FindViewById<Button>(Resource.Id.ContainerServicesSelectServiceIndividual).Click += ContainerServicesSelectServiceIndividualButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.ContainerServicesSelectServiceContinue).Click += ContainerServicesSelectServiceContinueButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.ContainerServicesSelectServiceOk).Click += ContainerServicesSelectServiceOkButtonClickedEvent_Click;
        }
        #endregion

        #region --- IContainerServicesSelectServiceView impl. ---
        public ButtonClicked IndividualButtonClickedEvent
        {
            get { return _individualButtonClickedEvent; }
            set { _individualButtonClickedEvent = value; }
        }

        public ButtonClicked ContinueButtonClickedEvent
        {
            get { return _continueButtonClickedEvent; }
            set { _continueButtonClickedEvent = value; }
        }

        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        /// <summary>
        /// Captions are write-only: the presenter keeps the texts, and this screen only displays
        /// them.
        /// </summary>
        public string IndividualButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesSelectServiceIndividual, value); }
        }

        public string ContinueButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesSelectServiceContinue, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesSelectServiceOk, value); }
        }

        public string ServiceLabelText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesSelectServiceServiceLabel, value); }
        }

        /// <summary>
        /// Reads the edit field's text at the time of the call. A continue or OK callback that
        /// reads Service therefore sees exactly what is typed at that moment.
        /// </summary>
        public string Service
        {
            get { return FindViewById<EditText>(Resource.Id.ContainerServicesSelectServiceService).Text; }
            set { SetTextViewValue(Resource.Id.ContainerServicesSelectServiceService, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// The three handlers differ only in which field they forward. Changing a button's
        /// behaviour means assigning a different callback, not editing these handlers.
        /// </summary>
        private void ContainerServicesSelectServiceIndividualButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_individualButtonClickedEvent);
        }

        private void ContainerServicesSelectServiceContinueButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_continueButtonClickedEvent);
        }

        private void ContainerServicesSelectServiceOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }
        #endregion
    }
}
