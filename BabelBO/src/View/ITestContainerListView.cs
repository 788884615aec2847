/*
 * Test list screen: the caller sets columns from TestingListViewConfigItem entries, fills rows
 * from TestingListViewItem values and marks one item as processed. It reads Selected, FilterText
 * and ItemCount, and handles Ok and Cancel.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// The implicit int values run from FirstColumn = 0 through FifthColumn = 4, so they can serve
    /// as zero-based column indexes.
    /// </summary>
    public enum MdmContainerListColumns : int
    {
        FirstColumn,
        SecondColumn,
        ThirdColumn,
        FourthColumn,
        FifthColumn
    }
    
    public interface ITestContainerListView : IBabelView
    {
        #region properties
        ButtonClicked CancelButtonClicked { get; set; }
        ButtonClicked OKButtonClicked { get; set; }
        String CancelButtonText { set; }
        String FilterText { get; set; }
        Boolean HasBarcodeColumn { get; }
        String OkButtonText { set; }
        String Selected { get; }
        String SortingFieldLabel{ set; }
        Int32 ItemCount { get; }
        #endregion

        #region methods
        void ActivateBarcode();
        void SetColumns(List<TestingListViewConfigItem> items);
        void SetItems(IEnumerable<TestingListViewItem> testingItems);
        void SetProcessedItem(TestingListViewItem item);
        #endregion
    }
}
