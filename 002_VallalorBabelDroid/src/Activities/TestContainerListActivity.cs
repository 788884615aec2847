using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ITestContainerListView.
    /// </summary>
    [Activity(Label = "TestContainerListActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TestContainerListActivity : AActivity, ITestContainerListView
    {
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _oKButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TestContainerList);
            FindViewById<Button>(Resource.Id.TestContainerListCancel).Click += TestContainerListCancel_Click;
            FindViewById<Button>(Resource.Id.TestContainerListOK).Click += TestContainerListOK_Click;
        }
        #endregion

        #region --- ITestContainerListView impl. ---
        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public ButtonClicked OKButtonClicked
        {
            get { return _oKButtonClicked; }
            set { _oKButtonClicked = value; }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.TestContainerListCancel, value); }
        }

        public String FilterText
        {
            get { return FindViewById<EditText>(Resource.Id.TestContainerListFilter).Text; }
            set { SetTextViewValue(Resource.Id.TestContainerListFilter, value); }
        }

        public Boolean HasBarcodeColumn
        {
            get { return FindViewById<CheckBox>(Resource.Id.TestContainerListHasBarcodeColumn).Checked; }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TestContainerListOk, value); }
        }

        public String Selected
        {
            get { return FindViewById<EditText>(Resource.Id.TestContainerListSelected).Text; }
        }

        public String SortingFieldLabel
        {
            set { SetTextViewValue(Resource.Id.TestContainerListSortingFieldLabel, value); }
        }

        public Int32 ItemCount
        {
            get { throw new NotImplementedException(); }
        }  // TODO(gen)

        public void ActivateBarcode()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetColumns(List<TestingListViewConfigItem> items)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetItems(IEnumerable<TestingListViewItem> testingItems)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetProcessedItem(TestingListViewItem item)
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void TestContainerListCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void TestContainerListOK_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_oKButtonClicked);
        }
        #endregion
    }
}
