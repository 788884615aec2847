using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Process
{
    /// <summary>
    /// Container list data
    /// </summary>
    public class ContainerListProcess
    {
        /// <summary>
        /// Keyed by barcode, so a second position with the same barcode is ignored. The two lists
        /// collect changes not yet pushed to the view.
        /// </summary>
        Dictionary<string, ContainerListPosition> items = new Dictionary<string, ContainerListPosition>();
        List<ContainerListPosition> addedItems = new List<ContainerListPosition>();
        List<ContainerListPosition> removedItems = new List<ContainerListPosition>();

        /// <summary>
        /// Returns a collection of all ContainerListPositions
        /// </summary>
        public ICollection<ContainerListPosition> ItemList
        {
            get
            {
                return items.Values;
            }
        }

        /// <summary>
        /// True if the list contains items else false
        /// </summary>
        public bool IsStarted
        {
            get
            {
                return items.Count > 0;
            }
        }

        /// <summary>
        /// Current number of scanned containers
        /// </summary>
        public int ItemCount
        {
            get
            {
                return items.Count;
            }
        }
        /// <summary>
        /// Add a new container list position
        /// </summary>
        /// <param name="clp"></param>
        public void AddItem(ContainerListPosition clp)
        {
            // A duplicate barcode is neither stored nor recorded as added.
            if (!items.ContainsKey(clp.Barcode))
            {
                items.Add(clp.Barcode, clp);
                this.addedItems.Add(clp);
            }
        }
        /// <summary>
        /// Remove an existing container list position
        /// </summary>
        /// <param name="clp"></param>
        public void RemoveItem(ContainerListPosition clp)
        {
            // An unknown barcode is ignored, so removedItems holds only positions that were really
            // present.
            if (items.ContainsKey(clp.Barcode))
            {
                this.items.Remove(clp.Barcode);
                this.removedItems.Add(clp);
            }
        }

        /// <summary>
        /// Returns true if the collection contains the given container list position else false
        /// </summary>
        /// <param name="clp"></param>
        /// <returns></returns>
        public bool ContainsItem(ContainerListPosition clp)
        {
            return items.ContainsKey(clp.Barcode);
        }

        /// <summary>
        /// Update the user control
        /// </summary>
        /// <param name="view"></param>
        public void UpdateUserControl(IContainerListView view)
        {
            // An empty view gets the full list once. Otherwise only the changes since the last
            // call are sent. An item added and then removed between calls is sent as an add
            // followed by a remove.
            if (view.ItemCount.Equals(0) && ItemCount > 0)
            {
                foreach (ContainerListPosition clp in items.Values)
                {
                    view.AddContainer(clp);
                }
            }
            else
            {
                foreach (ContainerListPosition clp in addedItems)
                {
                    view.AddContainer(clp);
                }

                foreach (ContainerListPosition clp in removedItems)
                {
                    view.RemoveContainer(clp);
                }
            }

            // Pending changes are cleared after every call, so each change reaches the view only
            // once.
            addedItems.Clear();
            removedItems.Clear();
        }
    }
}
