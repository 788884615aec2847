/*
 * Container-list contract a screen implements so callers can set up columns, add, remove or clear
 * IContainerItem rows, check all rows, and read back which rows are checked.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.View.Basic
{
    public interface IContainerListView
    {
        void InitContainerListColumns(List<ContainerListColumn> columns, bool largeScreen, bool checkboxes);
        void SetListHeader(ContainerListColumnType type, string header);
        void AddContainer(IContainerItem containerItem);
        void RemoveContainer(IContainerItem containerItem);
        void ClearContainers();
        List<IContainerItem> GetCheckedItems();
        void CheckAllItems();
        Int32 ItemCount { get; }
    }
}
