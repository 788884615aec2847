/*
 * Value entry grid. InitDataGrid takes table and column names, two header captions and a row
 * count; DataGridTable gets or sets the DataTable, and SetDataGridValuesCell addresses a cell by
 * row and column.
 */
using System.Data;

namespace Vallalor.Babel.View
{
	public interface IAnalysisEnterValuesQmView : IBabelView
	{
		ButtonClicked OkButtonClicked { get; set; }
		DataTable DataGridTable { get; set; }

		void InitDataGrid(string tableName, string columnIdentification, string columnCharacteristic, string columnValue, string headerCharacteristic, string headerValue, int rowCount);
		string OkButtonText { set; }
		void SetDataGridValuesCell(int rowNumber, int columnNumber);
		void UpdateEditedCell();
	}
}
