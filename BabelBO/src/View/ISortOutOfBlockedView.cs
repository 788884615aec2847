/*
 * Screen for moving stock out of the blocked state: the caller fills the state and stock-type
 * combo boxes with ComboBoxItem entries and picks defaults by value. On click, the handler
 * receives the storage location, status and stock type as strings.
 */
using System;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
    public delegate void OutOfBlockedStockClicked(string storageLocation, string status, string stockType);

    public interface ISortOutOfBlockedView : ISortView
    {
        #region properties
        OutOfBlockedStockClicked OutOfBlockedStockButtonClicked { get; set; }
        String StockTypeLabelText { set; }
        String StorageLocationLabelText { set; }
        String ContainerStateLabelText { set; }
        Int32 ContainerStatesCount { get; }
        #endregion

        #region methods
        void AddContainerState(ComboBoxItem newState);
        void AddStockType(ComboBoxItem newState);
        void SetDefaultContainerState(string value);
        void SetDefaultStockType(string value);
        void SetDefaultStorageLocation(string value);
        void ResetComboboxes();
        #endregion
    }
}
