/*
 * Shows the full container pick list: a barcode field, a deliverable text, a product list from the
 * AProductListActivity base, and Complete, header text, OK and empty container buttons. OnCreate
 * sets the layout, binds the base class's list adapter to the layout's list with InitAdapter, and
 * wires the four buttons. The driving code assigns four ButtonClicked delegates and sets the texts
 * and the header text button's enabled state. Each click passes the matching delegate to
 * PerformButtonClicked.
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
    /// The screen of IPickFullContainerListView.
    /// </summary>
    [Activity(Label = "PickFullContainerListActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class PickFullContainerListActivity : AProductListActivity, IPickFullContainerListView
    {
        /// <summary>
        /// Delegates set by the driving code and read only when their button is clicked.
        /// </summary>
        private ButtonClicked _completeButtonClicked;
        private ButtonClicked _headerTextButtonClicked;
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _switchContainerButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // InitAdapter can only find the product list after the layout is set, so the order of
            // these two calls matters.
            SetContentView(Resource.Layout.PickFullContainerList);
            InitAdapter(Resource.Id.PickFullContainerListProductList);
            FindViewById<Button>(Resource.Id.PickFullContainerListComplete).Click += PickFullContainerListComplete_Click;
            FindViewById<Button>(Resource.Id.PickFullContainerListHeaderText).Click += PickFullContainerListHeaderText_Click;
            FindViewById<Button>(Resource.Id.PickFullContainerListOk).Click += PickFullContainerListOk_Click;
            // The button with the empty container id raises SwitchContainerButtonClicked; its
            // caption comes from EmptyContainerButtonText.
            FindViewById<Button>(Resource.Id.PickFullContainerListEmptyContainer).Click += PickFullContainerListSwitchContainer_Click;
        }
        #endregion

        #region --- IPickFullContainerListView impl. ---
        public ButtonClicked CompleteButtonClicked
        {
            get { return _completeButtonClicked; }
            set { _completeButtonClicked = value; }
        }

        public ButtonClicked HeaderTextButtonClicked
        {
            get { return _headerTextButtonClicked; }
            set { _headerTextButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked SwitchContainerButtonClicked
        {
            get { return _switchContainerButtonClicked; }
            set { _switchContainerButtonClicked = value; }
        }

        public String Barcode
        {
            // Reads the field's live text on each call.
            get { return FindViewById<EditText>(Resource.Id.PickFullContainerListBarcode).Text; }
            set { SetTextViewValue(Resource.Id.PickFullContainerListBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListBarcodeLabel, value); }
        }

        public String CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListComplete, value); }
        }

        /// <summary>
        /// DeliverableLabel and DeliverableValue are write-only text setters for a label and its
        /// value; the screen keeps no copy.
        /// </summary>
        public String DeliverableLabel
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListDeliverableLabel, value); }
        }

        public String DeliverableValue
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListDeliverableValue, value); }
        }

        public String EmptyContainerButtonText
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListEmptyContainer, value); }
        }

        /// <summary>
        /// Sets the caption of the same button whose enabled state HeaderTextEnabled controls.
        /// </summary>
        public String HeaderTextButtonText
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListHeaderText, value); }
        }

        public Boolean HeaderTextEnabled
        {
            set { SetViewItemEnabled(Resource.Id.PickFullContainerListHeaderText, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.PickFullContainerListOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each handler passes the delegate assigned at the time of the click, so reassigning one
        /// later takes effect on the next click.
        /// </summary>
        private void PickFullContainerListComplete_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClicked);
        }

        private void PickFullContainerListHeaderText_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_headerTextButtonClicked);
        }

        private void PickFullContainerListOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void PickFullContainerListSwitchContainer_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_switchContainerButtonClicked);
        }
        #endregion
    }
}
