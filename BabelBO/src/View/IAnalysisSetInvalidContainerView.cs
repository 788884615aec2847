/*
 * Declares the view contract for a screen that takes a scanned barcode and keeps a list of invalid
 * containers, on top of the shared view and container-list contracts. Callers write label and
 * button texts through set-only properties and read Barcode back.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IAnalysisSetInvalidContainerView : IBabelView, Basic.IContainerListView
    {
        string Barcode { get; set; }
        string BarcodeLabelText { set; }

        void ClearInvalidContainers();
        void AddInvalidContainer(IContainerItem containerItem);
        void RemoveInvalidContainer(IContainerItem containerItem);
        /// <summary>
        /// Column layout comes in together with a large-screen flag and a checkbox flag, and
        /// SetInvalidListHeader can then rename one column by its type.
        /// </summary>
        void InitInvalidContainerListColumns(List<ContainerListColumn> columns, bool largeScreen, bool checkboxes);
        void SetInvalidListHeader(ContainerListColumnType type, string header);


        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CompleteButtonClickedEvent { get; set; }
        
        string OkButtonText { set; }
        string CompleteButtonText { set; }




    }


}
