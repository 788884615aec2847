/*
 * Shows two container lists on one screen. One is the list from AContainerListActivity, bound in
 * OnCreate through InitAdapter; the other lists invalid containers and is driven by an adapter
 * this class owns. The presenter fills the second list through ClearInvalidContainers,
 * AddInvalidContainer and RemoveInvalidContainer, sets its columns and headers, and reads the
 * typed or scanned barcode from the edit field. Every call that changes the second adapter is
 * posted with RunOnUiThread, so those changes happen on the UI thread even when the presenter
 * calls from elsewhere. The OK and complete buttons forward their stored callbacks through
 * PerformButtonClicked.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.ContainerList;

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
        /// <summary>
        /// Created with the instance, so it exists before OnCreate binds it to the second
        /// RecyclerView. It is the same object that every later add, remove, clear and header call
        /// changes.
        /// </summary>
        private ContainerListAdapter invalidContainerListAdapter = new ContainerListAdapter();

        #region --- View overrides ---
        /// <summary>
        /// Order matters here. The layout is set first so that InitAdapter and FindViewById both
        /// resolve ids in it. The second list gets its own LinearLayoutManager because a
        /// RecyclerView without a layout manager lays out no rows.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisSetInvalidContainer);
            InitAdapter(Resource.Id.AnalysisSetInvalidContainerContainerList);
            RecyclerView invalidContainerList = FindViewById<RecyclerView>(Resource.Id.AnalysisSetInvalidContainerInvalidContainerList);
            invalidContainerList.SetLayoutManager(new LinearLayoutManager(this));
            invalidContainerList.SetAdapter(invalidContainerListAdapter);
            FindViewById<Button>(Resource.Id.AnalysisSetInvalidContainerOk).Click += AnalysisSetInvalidContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.AnalysisSetInvalidContainerComplete).Click += AnalysisSetInvalidContainerCompleteButtonClickedEvent_Click;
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

        /// <summary>
        /// The containers marked invalid are shown in a second list, below the scanned ones.
        /// </summary>
        public void ClearInvalidContainers()
        {
            RunOnUiThread(() => invalidContainerListAdapter.ClearDisplayedData());
        }

        public void AddInvalidContainer(IContainerItem containerItem)
        {
            RunOnUiThread(() => invalidContainerListAdapter.AddContainerItem(containerItem));
        }

        public void RemoveInvalidContainer(IContainerItem containerItem)
        {
            RunOnUiThread(() => invalidContainerListAdapter.RemoveContainerItem(containerItem));
        }

        /// <summary>
        /// Only the column list and the checkbox flag go to the adapter's Init. Header titles are
        /// set separately, one column type at a time, through SetInvalidListHeader.
        /// </summary>
        public void InitInvalidContainerListColumns(List<ContainerListColumn> columns, bool largeScreen, bool checkboxes)
        {
            RunOnUiThread(() => invalidContainerListAdapter.Init(columns, checkboxes));
        }

        /// <summary>
        /// NotifyDataSetChanged follows the title change so the RecyclerView rebinds what it shows
        /// and the new title appears. Without it the displayed list would not be asked to refresh.
        /// </summary>
        public void SetInvalidListHeader(ContainerListColumnType type, string header)
        {
            RunOnUiThread(() =>
            {
                invalidContainerListAdapter.SetHeaderTitle(type, header);
                invalidContainerListAdapter.NotifyDataSetChanged();
            });
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Both handlers only forward the stored callback. What happens to the barcode or the
        /// invalid list is decided by that callback.
        /// </summary>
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
