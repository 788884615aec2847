/*
 * Routes the IContainerListView calls to one ContainerListAdapter that InitAdapter attaches to a
 * RecyclerView. Calls that change the list, its columns or its header are posted with
 * RunOnUiThread, so they can come from any thread. GetCheckedItems and ItemCount read the adapter
 * straight away and return its answer.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.ContainerList;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Base of the activities that show a container list in a RecyclerView; the list is kept by a
    /// ContainerListAdapter that InitAdapter binds to the RecyclerView of the layout.
    /// </summary>
    public abstract class AContainerListActivity : AActivity, IContainerListView
    {
        /// <summary>
        /// Created with the activity, so view calls made before InitAdapter already reach the
        /// adapter that the RecyclerView later shows.
        /// </summary>
        private ContainerListAdapter containerListAdapter = new ContainerListAdapter();

        /// <summary>
        /// Binds the container list to the RecyclerView; call after SetContentView.
        /// </summary>
        protected void InitAdapter(int recyclerViewId)
        {
            RecyclerView recyclerView = FindViewById<RecyclerView>(recyclerViewId);
            // A RecyclerView lays out no rows without a layout manager; LinearLayoutManager stacks
            // them in one vertical column.
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(containerListAdapter);
        }

        protected void InitContainerListColumns(List<ContainerListColumn> columns, bool largeScreen)
        {
            // The short overload never shows checkboxes.
            InitContainerListColumns(columns, largeScreen, false);
        }

        #region IContainerListView
        public void InitContainerListColumns(List<ContainerListColumn> columns, bool largeScreen, bool checkboxes)
        {
            RunOnUiThread(() => containerListAdapter.Init(columns, checkboxes));
        }

        public void SetListHeader(ContainerListColumnType type, string header)
        {
            RunOnUiThread(() =>
            {
                containerListAdapter.SetHeaderTitle(type, header);
                // Rebinds every shown row so the RecyclerView draws the new header title.
                containerListAdapter.NotifyDataSetChanged();
            });
        }

        public void AddContainer(IContainerItem containerItem)
        {
            RunOnUiThread(() => containerListAdapter.AddContainerItem(containerItem));
        }

        public void RemoveContainer(IContainerItem containerItem)
        {
            RunOnUiThread(() => containerListAdapter.RemoveContainerItem(containerItem));
        }

        public void ClearContainers()
        {
            RunOnUiThread(() => containerListAdapter.ClearDisplayedData());
        }

        public List<IContainerItem> GetCheckedItems()
        {
            return containerListAdapter.GetCheckedItems();
        }

        public void CheckAllItems()
        {
            RunOnUiThread(() => containerListAdapter.CheckAllItems());
        }

        public Int32 ItemCount
        {
            get { return containerListAdapter.ItemCount; }
        }
        #endregion
    }
}
