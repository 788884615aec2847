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
    /// The screen of IAnalysisEnterValuesQmView.
    /// </summary>
    [Activity(Label = "AnalysisEnterValuesQmActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisEnterValuesQmActivity : AActivity, IAnalysisEnterValuesQmView
    {
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisEnterValuesQm);
            FindViewById<Button>(Resource.Id.AnalysisEnterValuesQmOk).Click += AnalysisEnterValuesQmOk_Click;
        }
        #endregion

        #region --- IAnalysisEnterValuesQmView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public DataTable DataGridTable
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }  // TODO(gen)

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisEnterValuesQmOk, value); }
        }

        public void InitDataGrid(string tableName, string columnIdentification, string columnCharacteristic, string columnValue, string headerCharacteristic, string headerValue, int rowCount)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetDataGridValuesCell(int rowNumber, int columnNumber)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void UpdateEditedCell()
        {
            throw new NotImplementedException();  // TODO(gen)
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
