/*
 * Backs a screen that pairs the inherited container list with four action buttons and a service
 * entry field. OnCreate loads the layout, binds the list through InitAdapter and attaches one
 * Click handler per button. Each handler passes its stored ButtonClicked callback to
 * PerformButtonClicked. The presenter writes the button captions, the barcode caption and value,
 * and the service label, and it reads the service back from its edit field; apart from the
 * callbacks, every other member is write-only.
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
    /// The screen of IContainerServicesIndividualView.
    /// </summary>
    [Activity(Label = "ContainerServicesIndividualActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ContainerServicesIndividualActivity : AContainerListActivity, IContainerServicesIndividualView
    {
        /// <summary>
        /// One callback per button, set by the presenter. A button whose field was never set passes
        /// null to PerformButtonClicked when pressed.
        /// </summary>
        private ButtonClicked _checkAllButtonClicked;
        private ButtonClicked _completeButtonClicked;
        private ButtonClicked _deleteButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        /// <summary>
        /// SetContentView comes before InitAdapter and the FindViewById calls because both resolve
        /// ids inside this layout. The four handlers are attached here and nowhere else, so a
        /// single click reaches a single handler.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ContainerServicesIndividual);
            InitAdapter(Resource.Id.ContainerServicesIndividualContainerList);
            FindViewById<Button>(Resource.Id.ContainerServicesIndividualCheckAll).Click += ContainerServicesIndividualCheckAll_Click;
            FindViewById<Button>(Resource.Id.ContainerServicesIndividualComplete).Click += ContainerServicesIndividualComplete_Click;
            FindViewById<Button>(Resource.Id.ContainerServicesIndividualDelete).Click += ContainerServicesIndividualDelete_Click;
            FindViewById<Button>(Resource.Id.ContainerServicesIndividualOk).Click += ContainerServicesIndividualOk_Click;
        }
        #endregion

        #region --- IContainerServicesIndividualView impl. ---
        public ButtonClicked CheckAllButtonClicked
        {
            get { return _checkAllButtonClicked; }
            set { _checkAllButtonClicked = value; }
        }

        public ButtonClicked CompleteButtonClicked
        {
            get { return _completeButtonClicked; }
            set { _completeButtonClicked = value; }
        }

        public ButtonClicked DeleteButtonClicked
        {
            get { return _deleteButtonClicked; }
            set { _deleteButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string CheckAllButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualCheckAll, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualOk, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualComplete, value); }
        }

        public string DeleteButtonText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualDelete, value); }
        }

        /// <summary>
        /// These are two separate views: BarcodeText fills the caption and BarcodeValue fills the
        /// value beside it. Neither can be read back from here.
        /// </summary>
        public string BarcodeText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualBarcode, value); }
        }

        public string BarcodeValue
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualBarcodeValue, value); }
        }

        public string ServiceLabelText
        {
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualServiceLabel, value); }
        }

        /// <summary>
        /// The only member that reads user input. The getter returns the edit field's current text,
        /// and the setter can prefill it.
        /// </summary>
        public string Service
        {
            get { return FindViewById<EditText>(Resource.Id.ContainerServicesIndividualService).Text; }
            set { SetTextViewValue(Resource.Id.ContainerServicesIndividualService, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// The handlers do nothing on their own. What check-all, complete, delete or OK does is
        /// decided entirely by the callback the presenter stored.
        /// </summary>
        private void ContainerServicesIndividualCheckAll_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_checkAllButtonClicked);
        }

        private void ContainerServicesIndividualComplete_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClicked);
        }

        private void ContainerServicesIndividualDelete_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_deleteButtonClicked);
        }

        private void ContainerServicesIndividualOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
