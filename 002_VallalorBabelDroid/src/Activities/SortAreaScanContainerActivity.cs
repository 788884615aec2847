using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ISortAreaScanContainerView.
    /// </summary>
    [Activity(Label = "SortAreaScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortAreaScanContainerActivity : AContainerListActivity, ISortAreaScanContainerView
    {
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _completeButtonClickedEvent;
        private ButtonClicked _cancelButtonClickedEvent;
        private SelectionItemChanged _selectionItemChangedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortAreaScanContainer);
            InitAdapter(Resource.Id.SortAreaScanContainerContainerList);
            FindViewById<Button>(Resource.Id.SortAreaScanContainerOk).Click += SortAreaScanContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.SortAreaScanContainerComplete).Click += SortAreaScanContainerCompleteButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.SortAreaScanContainerCancel).Click += SortAreaScanContainerCancelButtonClickedEvent_Click;
        }
        #endregion

        #region --- ISortAreaScanContainerView impl. ---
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

        public ButtonClicked CancelButtonClickedEvent
        {
            get { return _cancelButtonClickedEvent; }
            set { _cancelButtonClickedEvent = value; }
        }

        public SelectionItemChanged SelectionItemChangedEvent
        {
            get { return _selectionItemChangedEvent; }
            set { _selectionItemChangedEvent = value; }
        }

        public String Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.SortAreaScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerBarcodeLabel, value); }
        }

        public Boolean BarcodeMode
        {
            get { return FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerBarcodeMode).Checked; }
            set { SetCheckBoxChecked(Resource.Id.SortAreaScanContainerBarcodeMode, value); }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerCancel, value); }
        }

        public String CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerComplete, value); }
        }

        public Boolean CompleteEnabled
        {
            set { SetViewItemEnabled(Resource.Id.SortAreaScanContainerComplete, value); }
        }

        public String EmptiesLabelText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerEmptiesLabel, value); }
        }

        public String FullsLabelText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerFullsLabel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerOk, value); }
        }

        public String ScannedContainers
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerScannedContainers, value); }
        }

        public String ScannedContainersText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerScannedContainers, value); }
        }

        public SelectionItemType SelectionItemType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }  // TODO(gen)
        #endregion

        #region --- button clicked handlers ---
        private void SortAreaScanContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void SortAreaScanContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }

        private void SortAreaScanContainerCancelButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClickedEvent);
        }
        #endregion
    }
}
