using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using System.Collections.Generic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Activity class for FillCheckFillingsNumber Activity
    /// </summary>
    [Activity(Label = "FillCheckFillingsNumberActivity", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class FillCheckFillingsNumberActivity : AContainerListActivity, IFillCheckFillingsNumberView
    {
        #region Properties 

        /// <summary>
        /// Events
        /// </summary>
        public ButtonClicked ResetButtonClicked { get; set; }

        /// <summary>
        /// Events
        /// </summary>
        public ButtonClicked OkButtonClicked { get; set; }

        #endregion Properties

        #region Fields

        private List<ContainerListColumn> columns = new List<ContainerListColumn>();

        #endregion Fields

        #region Activity Callbacks

        /// <summary>
        /// Create activity and set Content view and set UI controlls
        /// </summary>
        /// <param name="savedInstanceState">last state before onCrate calls</param>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // The base call must come before the layout and the adapter are set up.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillCheckFillingsNumberView);

            // Both buttons only forward to their delegates, so the caller has to assign
            // ResetButtonClicked and OkButtonClicked.
            FindViewById<Button>(Resource.Id.reset_container_button).Click += OnResetClicked;
            FindViewById<Button>(Resource.Id.ok_button).Click += OnOkClicked;

            // The adapter must exist before InitContainerList runs, because that method clears
            // containers and sets columns on it.
            InitAdapter(Resource.Id.fill_filling_number_list);
            // Clearing first keeps the two columns from being added twice if this setup runs again
            // on the same instance.
            columns.Clear();
            //Add barcode  type to list columns
            columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 1));
            // The barcode column comes first and the filling number column second.
            // FillCounterHeaderText finds the second column by its type, not by its position.
            columns.Add(new ContainerListColumn(ContainerListColumnType.FillCounter, 1));
            InitContainerList();
        }

        #endregion Activity Callbacks

        #region UI Interaction

        private void OnOkClicked(object sender, System.EventArgs e)
        {
            PerformButtonClicked(OkButtonClicked);
        }

        private void OnResetClicked(object sender, System.EventArgs e)
        {
            PerformButtonClicked(ResetButtonClicked);
        }


        /// <summary>
        /// Get and Set barcode
        /// </summary>
        public string Barcode
        {
            // The getter reads the field's current text, whether it was scanned or typed.
            set => SetScannedbarcode(Resource.Id.barcode_field, value);
            get => FindViewById<TextView>(Resource.Id.barcode_field).Text;
        }

        /// <summary>
        /// Set barcode lable
        /// </summary>
        public string BarcodeLabelText { set => SetTextViewValue(Resource.Id.barcode_label, value); }

        /// <summary>
        /// Set reset button text
        /// </summary>
        public string ResetButtonText { set => SetTextViewValue(Resource.Id.reset_container_button, value); }

        /// <summary>
        /// Set reset button enabled/disabled
        /// </summary>
        public bool ResetEnabled
        {
            // Reset can be disabled while the OK button stays active.
            set => SetViewItemEnabled(Resource.Id.reset_container_button, value);
        }

        /// <summary>
        /// Set ok button text
        /// </summary>
        public string OkButtonText { set => SetTextViewValue(Resource.Id.ok_button, value); }

        /// <summary>
        /// Set FillCounter Header Text
        /// </summary>
        public string FillCounterHeaderText { set => SetListHeader(ContainerListColumnType.FillCounter, value); }
        #endregion UI Interaction

        #region List Management

        /// <summary>
        /// Initialize current ContainerList
        /// </summary>
        public void InitContainerList()
        {
            // Containers are removed before the columns are set, so old rows never appear under
            // the new column layout.
            ClearContainers();
            InitContainerListColumns(columns, false);
        }
        #endregion List Management
    }
}
