/*
 * A list screen in which the driving code supplies a column configuration (SetColumns) and rows
 * (SetItems) to a RecyclerView adapter. The user picks a row by tapping it or by typing in the
 * filter field, which jumps to the first row that matches in the current filter column. The picked
 * row is held in _selectedItem, and Selected returns its ContainerId for the OK and Cancel actions
 * to read. Methods called from outside change the adapter inside RunOnUiThread. The filter and tap
 * handlers change it directly, because Android view events already arrive on the UI thread.
 * SetItems and ActivateBarcode clear the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.TestContainerSearch;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ITestContainerListView.
    /// </summary>
    [Activity(Label = "TestContainerListActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TestContainerListActivity : AActivity, ITestContainerListView
    {
        /// <summary>
        /// Null until set; a null value is passed to PerformButtonClicked unchanged.
        /// </summary>
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _oKButtonClicked;
        /// <summary>
        /// Created together with the activity and bound to the RecyclerView in OnCreate; every list
        /// change goes through this adapter.
        /// </summary>
        private TestContainerSearchAdapter _testContainerSearchAdapter = new TestContainerSearchAdapter();
        /// <summary>
        /// The column the filter text is searched in, and the item the filter or a tap selected.
        /// </summary>
        private int _filterColumn = 0;
        /// <summary>
        /// Cleared by SetItems and ActivateBarcode, so Selected does not return a row from an
        /// earlier list or an earlier search column.
        /// </summary>
        private TestingListViewItem _selectedItem = null;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TestContainerList);
            FindViewById<Button>(Resource.Id.TestContainerListCancel).Click += TestContainerListCancel_Click;
            FindViewById<Button>(Resource.Id.TestContainerListOk).Click += TestContainerListOK_Click;
            FindViewById<EditText>(Resource.Id.TestContainerListFilter).TextChanged += TestContainerListFilter_TextChanged;
            RecyclerView items = FindViewById<RecyclerView>(Resource.Id.TestContainerListItems);
            // A LinearLayoutManager shows the rows as a vertical scrolling list.
            items.SetLayoutManager(new LinearLayoutManager(this));
            items.SetAdapter(_testContainerSearchAdapter);
            // Subscribed after the adapter is bound, so taps on the rows it shows reach
            // TestContainerListItems_ItemClick.
            _testContainerSearchAdapter.ItemClick += TestContainerListItems_ItemClick;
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

        /// <summary>
        /// Whether one of the configured columns holds the barcode.
        /// </summary>
        public Boolean HasBarcodeColumn
        {
            // Taken from the adapter, so it reflects the column configuration last passed to
            // SetColumns.
            get { return _testContainerSearchAdapter.HasBarcodeColumn; }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TestContainerListOk, value); }
        }

        /// <summary>
        /// The container id of the selected item, or null when none is selected.
        /// </summary>
        public String Selected
        {
            // Only the container id leaves this class; the rest of the row stays private.
            get { return _selectedItem == null ? null : _selectedItem.ContainerId; }
        }

        public String SortingFieldLabel
        {
            set { SetTextViewValue(Resource.Id.TestContainerListSortingFieldLabel, value); }
        }

        public Int32 ItemCount
        {
            // The count of the adapter's rows, which SetItems replaces.
            get { return _testContainerSearchAdapter.ItemCount; }
        }

        /// <summary>
        /// A scanned barcode follows: the list is sorted and searched by the barcode column.
        /// </summary>
        public void ActivateBarcode()
        {
            RunOnUiThread(() =>
            {
                _testContainerSearchAdapter.SetSearchCriteria(TestSearchCriteria.Barcode);
                // The filter column is fetched only after the criteria change, so later typing is
                // matched against the barcode column. The old selection is dropped because it came
                // from the previous search.
                _filterColumn = _testContainerSearchAdapter.GetSearchColumn(TestSearchCriteria.Barcode);
                _selectedItem = null;
            });
        }

        public void SetColumns(List<TestingListViewConfigItem> items)
        {
            // The configuration is handed to the adapter on the UI thread.
            RunOnUiThread(() => _testContainerSearchAdapter.ColumnConfig = items);
        }

        public void SetItems(IEnumerable<TestingListViewItem> testingItems)
        {
            // ToList runs on the calling thread before the UI-thread lambda. The enumerable is
            // therefore evaluated once, and the adapter gets a fixed list.
            List<TestingListViewItem> items = testingItems.ToList();
            RunOnUiThread(() =>
            {
                // The selection is cleared together with the data swap, so it never refers to a
                // row that has been replaced.
                _selectedItem = null;
                _testContainerSearchAdapter.DisplayedData = items;
            });
        }

        /// <summary>
        /// Marks the item last processed; none when item is null.
        /// </summary>
        public void SetProcessedItem(TestingListViewItem item)
        {
            // A null item returns at once, without posting anything to the UI thread.
            if (item == null)
            {
                return;
            }
            RunOnUiThread(() =>
            {
                // The flag is set on the item object itself, so it must be the same instance the
                // adapter shows. NotifyDataSetChanged then redraws the rows so the mark appears.
                item.IsProcessed = true;
                _testContainerSearchAdapter.NotifyDataSetChanged();
            });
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

        /// <summary>
        /// The first item whose filter column starts with the filter text is marked and selected.
        /// </summary>
        private void TestContainerListFilter_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Runs on every edit of the filter field and searches with the whole current text. The
            // column is _filterColumn, which is 0 until ActivateBarcode changes it.
            int position = _testContainerSearchAdapter.GetPositionByFilterText(FilterText, _filterColumn);
            _testContainerSearchAdapter.SetFilteredPosition(position);
            // The row GetItem returns for the found position becomes the selection, which the OK
            // action can read through Selected.
            _selectedItem = _testContainerSearchAdapter.GetItem(position);
        }

        /// <summary>
        /// A tapped item is marked and selected.
        /// </summary>
        private void TestContainerListItems_ItemClick(object sender, int position)
        {
            // A tap replaces any selection the filter made; whichever happened last decides what
            // Selected returns.
            _testContainerSearchAdapter.SetFilteredPosition(position);
            _selectedItem = _testContainerSearchAdapter.GetItem(position);
        }
        #endregion
    }
}
