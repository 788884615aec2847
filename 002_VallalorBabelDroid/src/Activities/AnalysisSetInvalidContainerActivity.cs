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
    /// The screen of IAnalysisSetInvalidContainerView.
    /// </summary>
    [Activity(Label = "AnalysisSetInvalidContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisSetInvalidContainerActivity : AContainerListActivity, IAnalysisSetInvalidContainerView
    {
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _completeButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisSetInvalidContainer);
            InitAdapter(Resource.Id.AnalysisSetInvalidContainerContainerList);
            FindViewById<Button>(Resource.Id.AnalysisSetInvalidContainerOkButtonClickedEvent).Click += AnalysisSetInvalidContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.AnalysisSetInvalidContainerCompleteButtonClickedEvent).Click += AnalysisSetInvalidContainerCompleteButtonClickedEvent_Click;
        }
        #endregion

        #region --- IAnalysisSetInvalidContainerView impl. ---
        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.AnalysisSetInvalidContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.AnalysisSetInvalidContainerBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.AnalysisSetInvalidContainerBarcodeLabel, value); }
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
            set { SetTextViewValue(Resource.Id.AnalysisSetInvalidContainerOk, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisSetInvalidContainerComplete, value); }
        }

        public void ClearInvalidContainers()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void AddInvalidContainer(IContainerItem containerItem)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void RemoveInvalidContainer(IContainerItem containerItem)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void InitInvalidContainerListColumns(List<ContainerListColumn> columns, bool largeScreen, bool checkboxes)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetInvalidListHeader(ContainerListColumnType type, string header)
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void AnalysisSetInvalidContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void AnalysisSetInvalidContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }
        #endregion
    }
}
