using System;
using System.Collections.Generic;
using Android.App;
using System.Data;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.QmValue;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IAnalysisEnterValuesQmView.
    /// </summary>
    [Activity(Label = "AnalysisEnterValuesQmActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisEnterValuesQmActivity : AActivity, IAnalysisEnterValuesQmView
    {
        private ButtonClicked _okButtonClicked;
        private DataTable _dataGridTable;
        private QmValueAdapter qmValueAdapter = new QmValueAdapter();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisEnterValuesQm);
            FindViewById<Button>(Resource.Id.AnalysisEnterValuesQmOk).Click += AnalysisEnterValuesQmOk_Click;
            RecyclerView dataGrid = FindViewById<RecyclerView>(Resource.Id.AnalysisEnterValuesQmDataGrid);
            dataGrid.SetLayoutManager(new LinearLayoutManager(this));
            dataGrid.SetAdapter(qmValueAdapter);
        }
        #endregion

        #region --- IAnalysisEnterValuesQmView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        /// <summary>
        /// The table the grid shows; the value cells the user edits are written into it by the
        /// adapter as they are typed.
        /// </summary>
        public DataTable DataGridTable
        {
            get { return _dataGridTable; }
            set
            {
                _dataGridTable = value;
                RunOnUiThread(() => qmValueAdapter.DataTable = value);
            }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisEnterValuesQmOk, value); }
        }

        /// <summary>
        /// Tells the adapter which columns of the table hold the characteristic and its value; the
        /// rows come with DataGridTable, which is set afterwards.
        /// </summary>
        public void InitDataGrid(string tableName, string columnIdentification, string columnCharacteristic, string columnValue, string headerCharacteristic, string headerValue, int rowCount)
        {
            RunOnUiThread(() =>
            {
                qmValueAdapter.SetColumnData(columnIdentification, columnCharacteristic, columnValue, headerCharacteristic, headerValue);
                qmValueAdapter.NotifyDataSetChanged();
            });
        }

        /// <summary>
        /// Puts the cursor into the value cell of the given row. Each card has one editable cell,
        /// the value, so the column number does not choose a view.
        /// </summary>
        public void SetDataGridValuesCell(int rowNumber, int columnNumber)
        {
            RunOnUiThread(() =>
            {
                RecyclerView dataGrid = FindViewById<RecyclerView>(Resource.Id.AnalysisEnterValuesQmDataGrid);
                dataGrid.ScrollToPosition(rowNumber);
                Android.Views.View card = dataGrid.GetLayoutManager().FindViewByPosition(rowNumber);
                if (card != null)
                {
                    card.FindViewById<EditText>(Resource.Id.l).RequestFocus();
                }
            });
        }

        /// <summary>
        /// The adapter writes every change of a value cell into DataGridTable at once (its
        /// TextChanged listener), so no edit is left pending here.
        /// </summary>
        public void UpdateEditedCell()
        {
        }
        #endregion

        #region --- button clicked handlers ---
        private void AnalysisEnterValuesQmOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
