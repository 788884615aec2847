/*
 * Shows container search results in a RecyclerView and reports the user's pick back through the
 * delegate properties of IMdmContainerListView. Callers fill the list with AddItem and
 * ClearContainer and set column headers; each of these changes searchData or the adapter inside
 * RunOnUiThread. A tap on a row stores the row's number as text in index and then fires the OK
 * delegate, so that delegate can read Index and ItemIsSelected. The container and manufacturer
 * filter values hide themselves and their labels when given an empty string.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using Vallalor.Babel.Droid.CardView.ContainerSearch;

using Android.Support.V7.Widget;
using Android.Views;

namespace Vallalor.Babel.Droid.Activities
{
    [Activity(Label = "MdmContainerListActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmContainerListActivity : AActivity, IMdmContainerListView
    {
        #region Private Fields

        /// <summary>
        /// Sentinel meaning "no row chosen". index starts with the same text and ItemIsSelected
        /// compares against this constant, so the two values must stay identical.
        /// </summary>
        const string indexInitial = "-1";
        ContainerSearchAdapter adapter = new ContainerSearchAdapter(new ContainerSearchData());
        /// <summary>
        /// Row data that AddItem and ClearContainer change. OnCreate builds the displayed adapter
        /// from this same object.
        /// </summary>
        ContainerSearchData searchData = new ContainerSearchData();
        /// <summary>
        /// Holds the value that ItemClick delivered plus one, as text, or "-1" before any tap. For
        /// example, an ItemClick value of 2 is stored as "3".
        /// </summary>
        string index = "-1";
        ButtonClicked cancelButtonClickedEvent = null;
        IndexTextBoxValueChanged indexChangedEvent = null;
        ListItemChecked listItemChecked = null;
        ButtonClicked okButtonClickedEvent = null;

        #endregion Private Fields

        #region Protected Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.mdm_container_list);
            RecyclerView containerResultRecycler = FindViewById<RecyclerView>(Resource.Id.containerSearchResultRecycler);
            // A RecyclerView lays out no rows without a layout manager. LinearLayoutManager gives
            // a vertical, scrolling list.
            containerResultRecycler.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter is built over searchData, the object that AddItem and ClearContainer
            // modify before they call NotifyDataSetChanged on this adapter.
            adapter = new ContainerSearchAdapter(searchData);
            adapter.ItemClick += OnItemClick;
            containerResultRecycler.SetAdapter(adapter);
        }

        /// <summary>
        /// A row tap both records the choice and fires the OK delegate, so no separate confirm step
        /// is needed. index is written first, so a delegate that reads Index or ItemIsSelected
        /// during the callback sees the new row. For any value of 0 or more, ItemIsSelected then
        /// returns true.
        /// </summary>
        void OnItemClick(object sender, int e)
        {
            index = (e + 1).ToString();
            this.PerformButtonClicked(okButtonClickedEvent);
        }

        #endregion Protected Methods

        #region IMdmContainerListView Member

        public ButtonClicked CancelButtonClickedEvent
        {
            get { return cancelButtonClickedEvent; }
            set { cancelButtonClickedEvent = value; }
        }

        public IndexTextBoxValueChanged IndexChangedEvent
        {
            get { return indexChangedEvent; }
            set { indexChangedEvent = value; }
        }

        public ListItemChecked ListItemChecked
        {
            get { return listItemChecked; }
            set { listItemChecked = value; }
        }

        public ButtonClicked OkButtonClickedEvent
        {
            get { return okButtonClickedEvent; }
            set { okButtonClickedEvent = value; }
        }

        public string CancelButtonText
        {
            set { }
        }

        public string ContainerNumb
        {
            set
            {
                SetTextViewValue(Resource.Id.tvMdmContainerListContainerFilterValue, value);
                // An empty string hides the filter value and its label, and any other text shows
                // both. For a null value, value.Equals throws NullReferenceException.
                ContainerNumbVisible = !value.Equals(String.Empty);
            }
        }

        public string ContainerNumbLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmContainerListContainerNumberLabel, value); }
        }

        public string ManufCylNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmContainerListCylindermanufNumberLabel, value); }
        }

        public string OkButtonText
        {
            set { }
        }

        public bool ContainerNumbVisible
        {
            // Toggles the label and the value together, so a label is never shown without its
            // value. ContainerNumb calls this after every text change.
            set
            {
                SetViewVisibility(Resource.Id.tvMdmContainerListContainerFilterValue, value);
                SetViewVisibility(Resource.Id.tvMdmContainerListContainerNumberLabel, value);
            }
        }

        public string FifthColumnTitle
        {
            set
            {
                // RunOnUiThread runs the action at once when the caller is already on the UI
                // thread and otherwise posts it there. That way the adapter's header state changes
                // on the thread that binds the rows. The other column-title setters do the same.
                RunOnUiThread(() => { adapter.ColumnHeader5 = value; });
            }
        }

        public string FirstColumnTitle
        {
            set { }
        }

        public string FourthColumnTitle
        {
            set
            {
                RunOnUiThread(() => { adapter.ColumnHeader4 = value; });
            }
        }

        public string Index
        {
            get { return index; }
            set { }
        }

        public bool ItemIsSelected
        {
            // Becomes true after the first row tap. Nothing in this class sets index back, and
            // ClearContainer leaves index unchanged.
            get { return (!index.Equals(indexInitial)); }
        }

        public bool ManufacturerVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.tvMdmContainerListCylindermanufNumberLabel, value);
                SetViewVisibility(Resource.Id.tvMdmContainerListCylindermanufNumber, value);
            }
        }

        public string ManufCylNumber
        {
            set
            {
                SetTextViewValue(Resource.Id.tvMdmContainerListCylindermanufNumber, value);
                ManufacturerVisible = !value.Equals(String.Empty);
            }
        }

        public bool OkEnabled
        {
            set { }
        }

        public string SecondColumnTitle
        {
            set
            {
                RunOnUiThread(() => { adapter.ColumnHeader2 = value; });
            }
        }

        public string ThirdColumnTitle
        {
            set
            {
                RunOnUiThread(() => { adapter.ColumnHeader3 = value; });
            }
        }

        public void AddItem(string[] arr, string barcode)
        {
            // The row is added and the adapter notified in one UI-thread action, so the list never
            // sees searchData changed without a NotifyDataSetChanged following it. The barcode
            // travels with the column values into searchData.
            RunOnUiThread(() => { searchData.AddItem(arr, barcode); adapter.NotifyDataSetChanged(); });
        }

        /// <summary>
        /// Clears the data and refreshes the list on the UI thread so the data change and the
        /// notification happen together.
        /// </summary>
        public void ClearContainer()
        {
            RunOnUiThread(() => { this.searchData.Clear(); adapter.NotifyDataSetChanged(); });
        }

        public void SelectItem(string index) { }

        public void VisibleColumns(MdmContainerListColumns columns)
        {
            // This assignment runs on the calling thread and is not followed by
            // NotifyDataSetChanged.
            adapter.Columns = columns;
        }

        #endregion IMdmContainerListView Member
    }
}
