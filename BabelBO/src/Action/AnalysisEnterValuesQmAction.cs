/*
 * Lets the user enter quality measurement values for the characteristics of the analysis held in
 * the session, then checks them and completes the analysis. Perform attaches the OK and Enter
 * handlers and calls InitData. InitData builds a three-column grid table (id, description with
 * unit, value) from the characteristics that are not set automatically, and fills charHash to map
 * each row id back to its characteristic. OkClicked passes each grid value to its characteristic,
 * checks it, asks about out-of-spec values, confirms completion and runs the completion workflow.
 * EnterClicked first runs a lighter parse pass and then hands over to OkClicked.
 */
using System;
using System.Collections;
using System.Data;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
    public class AnalysisEnterValuesQmAction : AbstractAction
    {
        private const string tableName = "AnalysisValues";
        private const string columnIdentification = "Id";
        private const string columnCharacteristic = "Characteristic";
        private const string columnValue = "Value";

        /// <summary>
        /// Set on each Perform; InitData, OkClicked and EnterClicked all work through this view.
        /// </summary>
        private IAnalysisEnterValuesQmView view;

        /// <summary>
        /// The scanner is switched off before the navigator loads the next view. OkClicked leaves
        /// through this method both when it reopens this view and when it returns to container
        /// scanning.
        /// </summary>
        public override void Navigate(string nextView)
        {
            BabelContext.Scanner.Enable(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IAnalysisEnterValuesQmView;

            // initialize local navigation bar

            BabelContext.Navigator.ActionText = manager.GetString("ANALYSIS_ENTER_VALUES");

            // button texts

            this.view.OkButtonText = manager.GetString("OK");

            // If the view already had a handler, another += would make one click run OkClicked
            // twice, so it is attached only when none is present. The Enter handler is assigned
            // rather than added, so it replaces any earlier one.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
            }
            BabelContext.Navigator.EnterHandler =new EnterActionHandler(EnterClicked);

            // init view
            InitData();

            this.view.Show();
        }

        /// <summary>
        /// Rebuilds the grid table and replaces charHash on every Perform, so stale rows from an
        /// earlier analysis are not kept.
        /// </summary>
        private void InitData()
        {
            Analysing analysing = session.Analysing;

            DataTable table = new DataTable(tableName);
            DataColumn column;
            DataRow row;

            // Stays -1 while no row has an empty value; otherwise it holds the grid index of the
            // first such row, which gets the cursor at the end.
            int rowToInitialize = -1;

            charHash = new Hashtable();

            // Create id column
            column = new DataColumn();
            column.ColumnName = columnIdentification;
            column.ReadOnly = true;

            // Add the Column to the DataColumnCollection.
            table.Columns.Add(column);

            // Create characteristic column
            column = new DataColumn();
            column.ColumnName = columnCharacteristic;
            column.ReadOnly = true;
            // Add the Column to the DataColumnCollection.
            table.Columns.Add(column);

            // Create value column
            column = new DataColumn();
            column.ColumnName = columnValue;
            // Only the value column is editable; the id and description columns are read-only.
            column.ReadOnly = false;
            // Add the Column to the DataColumnCollection.
            table.Columns.Add(column);

            // Sorting depends on a user parameter and reorders the session's own characteristic
            // list, not only the grid.
            if (session.User.ParameterActive("ANALYSIS_SORT_VALUES"))
            {
                analysing.AnalysisCharacteristics.Sort();
            }
            foreach (AnalysisCharacteristic characteristic in analysing.AnalysisCharacteristics)
            {
                // Automatically set characteristics get no row and no charHash entry, so OkClicked
                // neither sets nor checks them.
                if (characteristic.IsSetAutomatically)
                {
                    continue;
                }
                // Create new DataRow objects and add to the Hashtable.
                row = table.NewRow();

                row[columnIdentification] = characteristic.Id;
                // The unit is appended in brackets only when present: a description "Density" with
                // unit "kg/l" shows as "Density (kg/l)", and with an empty unit as "Density".
                row[columnCharacteristic] = (characteristic.Unit.Equals(string.Empty)) ?
                                                characteristic.Description :
                                                characteristic.Description + " (" + characteristic.Unit + ")";
                // An existing mean value wins; the characteristic's default is shown only when no
                // mean value is set yet.
                row[columnValue] = (characteristic.MeanValue.Equals(string.Empty)) ?
                                        characteristic.Default :
                                        characteristic.MeanValue;

                // Rows.Count is read before the Add below, so it equals this row's index: if the
                // first row holds "12" and the second is empty, rowToInitialize becomes 1.
                if (rowToInitialize == -1 && row[columnValue].Equals(string.Empty))
                {
                    // this is the row that has to be initialized
                    rowToInitialize = table.Rows.Count;
                }

                // Add the DataRow to the DataRowCollection.
                table.Rows.Add(row);
                // If two characteristics share an id, the first one stays in charHash and both
                // rows resolve to it.
                if(!charHash.Contains(characteristic.Id))
                {
                    charHash.Add(characteristic.Id, characteristic);
                }
            }

            view.InitDataGrid(
                tableName,
                columnIdentification,
                columnCharacteristic,
                columnValue,
                manager.GetString("ANALYSIS_QM_CHARACTERISTIC"),
                manager.GetString("ANALYSIS_QM_RESULT"),
                table.Rows.Count
                );
            view.DataGridTable = table;

            if (rowToInitialize >= 0)
            {
                // Column index 2 is the value column, the third one added above.
                view.SetDataGridValuesCell(rowToInitialize, 2);
            }
            view.SetInputFocus();
        }

        private void OkClicked()
        {
            // Commits the cell currently being edited so the table holds what the user typed.
            view.UpdateEditedCell();
            // validate data
            foreach (DataRow row in view.DataGridTable.Rows)
            {
                if (row[columnIdentification] != null)
                {
                    AnalysisCharacteristic characteristic = charHash[row[columnIdentification]] as AnalysisCharacteristic;
                    if (characteristic != null)
                    {
                        // The raw cell text goes to SetMeanValue together with the analysis's
                        // valid barcodes and the scanned container barcode. A false result stops
                        // at the first bad row with a message naming the value and the
                        // characteristic; rows before it have already been passed to SetMeanValue.
                        bool valid = characteristic.SetMeanValue(row[columnValue] as string, session.Analysing.ValidBarcodes, session.Analysing.ScannedContainer.Barcode, true);
                        if (!valid)
                        {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_INVALID_QM_RESULT"), row[columnValue] as string, row[columnCharacteristic] as string));
                            return;
                        }
                        // The plausibility checks run only after SetMeanValue accepted the value,
                        // upper limit first, then lower, and each failure stops the whole OK
                        // processing.
                        valid = characteristic.CheckUpperPlausibility();
                        if (!valid)
                        {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ANALYSIS_VALUE_ABOVE_UPPER_PLAUSIBILITY"), row[columnValue] as string, row[columnCharacteristic] as string, characteristic.UpperPlausibilityLimit));
                            return;
                        }
                        valid = characteristic.CheckLowerPlausibility();
                        if (!valid)
                        {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ANALYSIS_VALUE_BELOW_LOWER_PLAUSIBILITY"), row[columnValue] as string, row[columnCharacteristic] as string, characteristic.LowerPlausibilityLimit));
                            return;
                        }
                    }
                }
            }

            // This second pass starts only after every row passed the checks above. An out-of-spec
            // value asks Yes/No per row: No abandons the OK processing, and Yes moves on to the
            // next row.
            foreach (DataRow row in view.DataGridTable.Rows)
            {
                if (row[columnIdentification] != null)
                {
                    AnalysisCharacteristic characteristic = charHash[row[columnIdentification]] as AnalysisCharacteristic;
                    if (characteristic != null)
                    {
                        bool valid = characteristic.CheckMeanValue();
                        if (!valid)
                        {
                            BabelDialogResult result = BabelContext.Dialog.Show(string.Format(
                                manager.GetString("ANALYSIS_VALUE_OUT_OF_SPEC"),
                                characteristic.MeanValue,
                                characteristic.Description,
                                characteristic.LowerLimit,
                                characteristic.UpperLimit,
                                characteristic.Unit
                                ), string.Empty, BabelMessageBoxButtons.YesNo);
                            if (result.Equals(BabelDialogResult.No))
                            {
                                return;
                            }
                        }
                    }
                }
            }
            // The completion question is company-specific text; when it is empty the method ends
            // here without completing or navigating.
            string analysisCompleteQuestion = CompanyCodeSpecificTextUtil.Instance.GetText(TextId.Analysis, true);
            if (analysisCompleteQuestion.Equals(string.Empty))
            {
                return;
            }
            BabelDialogResult dialogResult = BabelContext.Dialog.Show(analysisCompleteQuestion, string.Empty, BabelMessageBoxButtons.YesNo);
            // Any answer but Yes keeps the user on this view with the entered values.
            if (dialogResult != BabelDialogResult.Yes)
            {
                return;
            }

            try
            {
                // The result code is set on the session's analysis before the completion command
                // is built from it.
                session.Analysing.AnalysisResult = "05";
                CompleteAnalysisOperation operation1 = new CompleteAnalysisOperation();
                CompleteAnalysis command1 = new CompleteAnalysis(operation1, session.Analysing);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command1);
                controller.Process(false);
            }
            catch
            {
            }

            // For a control analysis the completeness check runs, the values are reset and this
            // same view is reopened for the next round. If that check throws
            // ActionAbortedException, control falls through to the container scan view.
            if (session.Analysing.IsControlAnalysis)
            {
                try
                {
                    AnalysisCheckAnalysisCompleteOperation operation1 = new AnalysisCheckAnalysisCompleteOperation();
                    AnalysisCheckAnalysisComplete command1 = new AnalysisCheckAnalysisComplete(operation1);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command1);
                    controller.Process(false);
                    session.Analysing.ResetCharacteristicValues();
                    Navigate("analysisEnterValuesQmView");
                    return;
                }
                catch (ActionAbortedException)
                {
                }
            }
            Navigate("mdmScanContainerView");
        }

        private void EnterClicked()
        {
            // Counts every row, including rows whose id lookup fails, so it always matches the
            // grid row index.
            int rowIndex = 0;
            view.UpdateEditedCell();
            foreach (DataRow row in view.DataGridTable.Rows)
            {
                if (row[columnIdentification] != null)
                {
                    AnalysisCharacteristic characteristic = charHash[row[columnIdentification]] as AnalysisCharacteristic;
                    if (characteristic != null)
                    {
                        bool valid = characteristic.SetMeanValue(row[columnValue] as string, session.Analysing.ValidBarcodes, session.Analysing.ScannedContainer.Barcode, true);
                        if (!valid)
                        {
                            // Places the cursor on the value cell of the first rejected row,
                            // without showing a message.
                            view.SetDataGridValuesCell(rowIndex, 2);
                            return;
                        }
                    }
                }
                rowIndex++;
            }
            // Once every value parses, OkClicked runs the full sequence and calls SetMeanValue
            // once more for each row.
            OkClicked();
        }

        /// <summary>
        /// Maps characteristic id to characteristic; InitData fills it, and the OK and Enter passes
        /// use it to resolve each grid row.
        /// </summary>
        private Hashtable charHash = new Hashtable();
        private DataTable table = new DataTable(tableName);
    }
}
