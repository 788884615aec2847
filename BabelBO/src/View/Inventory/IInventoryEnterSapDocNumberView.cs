/*
 * Defines an inventory entry screen. It takes an inventory number and a fiscal year as editable
 * strings and offers three lists: container state, stock type and storage location. The caller
 * fills each list with its Add method, can preselect a value with the matching SetDefault method,
 * and reads the choice back as a string through a read-only property. ResetComboboxes is declared
 * alongside them for emptying the lists.
 */
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View.Inventory
{
    public interface IInventoryEnterSapDocNumberView : IBabelView
    {
        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }

        void AddContainerState(ComboBoxItem newState);

        void AddStockType(ComboBoxItem newType);

        void AddStorageLocation(ComboBoxItem newStoreLoc);

        string ContainerState
        {
            get;
        }

        string ContainerStateLabelText
        {
            set;
        }

        /// <summary>
        /// Only the container-state list exposes a count. There is none for the stock-type or
        /// storage-location lists.
        /// </summary>
        int ContainerStatesCount { get; }

        /// <summary>
        /// FiscalYear is a string, so any numeric check on the year happens outside the view.
        /// </summary>
        string FiscalYear
        {
            get;
            set;
        }

        string FiscalYearLabelText
        {
            set;
        }

        string InventoryLabelText
        {
            set;
        }

        string InventoryNumber
        {
            get; set;
        }

        string OkButtonText
        {
            set;
        }

        void ResetComboboxes();

        void SetDefaultContainerState(string value);

        void SetDefaultStockType(string value);

        void SetDefaultStorageLocation(string value);

        string StockType
        {
            get;
        }

        string StockTypeLabelText
        {
            set;
        }

        string StorageLocation
        {
            get;
        }

        string StorageLocationLabelText
        {
            set;
        }
    }
}
