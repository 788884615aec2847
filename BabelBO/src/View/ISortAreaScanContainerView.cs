/*
 * Sorting-area scan screen on the container-list contract that adds Ok, Complete and Cancel events
 * and a SelectionItemChangedEvent reporting a SelectionItemType. The caller can also switch
 * BarcodeMode, enable the Complete button and show scanned-container counts.
 */
using System;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.View
{
    public delegate void SelectionItemChanged(SelectionItemType type);
    public interface ISortAreaScanContainerView : IBabelView, IContainerListView
    {
        #region Properties
        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CompleteButtonClickedEvent { get; set; }
        ButtonClicked CancelButtonClickedEvent { get; set; }
        SelectionItemChanged SelectionItemChangedEvent { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        Boolean BarcodeMode { get; set; }
        String CancelButtonText { set; }
        String CompleteButtonText { set; }
        Boolean CompleteEnabled { set; }
        String EmptiesLabelText { set; }
        String FullsLabelText { set; }
        String OkButtonText { set; }
        String ScannedContainers { set; }
        String ScannedContainersText { set; }
        /// <summary>
        /// The property shares its name with its type, which C# allows; it uses the same type that
        /// SelectionItemChangedEvent carries.
        /// </summary>
        SelectionItemType SelectionItemType { get; set; }
        #endregion
    }
}
