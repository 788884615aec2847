/*
 * Defines a container list screen. The caller adds rows with AddItem, passing an array of column
 * values and a barcode, empties the list with ClearContainer, selects a row by its index string,
 * and picks the shown columns through VisibleColumns. The five column titles are write-only. The
 * caller reads Index and ItemIsSelected and switches OkEnabled. Besides OK and Cancel,
 * IndexChangedEvent and ListItemChecked give slots of their own types.
 */
using System;

namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmContainerListView : IBabelView
    {
        ButtonClicked OkButtonClickedEvent
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClickedEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Typed IndexTextBoxValueChanged, not ButtonClicked, so a button handler cannot be
        /// assigned here as is.
        /// </summary>
        IndexTextBoxValueChanged IndexChangedEvent
        {
            get;
            set;
        }

        ListItemChecked ListItemChecked
        {
            get;
            set;
        }

        string ManufCylNumberLabelText
        {
            set;
        }

        string ManufCylNumber
        {
            set;
        }

        string ContainerNumbLabelText
        {
            set;
        }

        string ContainerNumb
        {
            set;
        }

        string FirstColumnTitle
        {
            set;
        }

        string SecondColumnTitle
        {
            set;
        }

        string ThirdColumnTitle
        {
            set;
        }
        
        string FourthColumnTitle
        {
            set;
        }
        
        string FifthColumnTitle
        {
            set;
        }
        string OkButtonText
        {
            set;
        }
        string CancelButtonText
        {
            set;
        }
        string Index
        {
            get;
            set;
        }
        bool ItemIsSelected
        {
            get;
        }
        bool OkEnabled
        {
            set;
        }
        bool ManufacturerVisible
        {
            set;
        }
        /// <summary>
        /// Nothing here ties the length of arr to the five titled columns, so callers keep the two
        /// in step themselves.
        /// </summary>
        void AddItem(string[] arr, string barcode);
        void ClearContainer();

        void SelectItem(string index);

        void VisibleColumns(MdmContainerListColumns columns);
    }
}
