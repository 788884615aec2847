/*
 * Tracks the containers scanned for a filling check and keeps a view in step with them. Items are
 * held by barcode. Each successful add or remove is also queued, so UpdateUserControl can pass
 * only the changes to the view before it clears the queues. Reset support finds containers whose
 * FillCounter is above zero, sets them to zero and rebuilds the view from all items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Process
{
    public class CheckFillingProcess
    {
        /// <summary>
        /// Keyed by Barcode, so two items with the same barcode count as one.
        /// </summary>
        Dictionary<string, CheckFillingItem> items = new Dictionary<string, CheckFillingItem>();
        /// <summary>
        /// Changes not yet sent to the view; UpdateUserControl empties both lists.
        /// </summary>
        List<CheckFillingItem> addedItems = new List<CheckFillingItem>();
        List<CheckFillingItem> removedItems = new List<CheckFillingItem>();

        public CheckFillingProcess()
        {

        }

        /// <summary>
        /// Returns the dictionary's live values, so later adds and removes show through an earlier
        /// reference.
        /// </summary>
        public ICollection<CheckFillingItem> ItemList
        {
            get { return items.Values; }
        }

        public bool CanReset
        {
            get { return GetAlreadyFilledContainers().Any(); }
        }

        public int ItemCount
        {
            get { return items.Count; }
        }

        public void AddItem(CheckFillingItem clp)
        {
            // A duplicate barcode is ignored, and nothing is queued for the view.
            if (!items.ContainsKey(clp.Barcode))
            {
                items.Add(clp.Barcode, clp);
                addedItems.Add(clp);
            }
        }

        public void RemoveItem(CheckFillingItem clp)
        {
            // Removal goes by barcode, and the argument, not the stored instance, is the one
            // queued for the view.
            if (items.ContainsKey(clp.Barcode))
            {
                items.Remove(clp.Barcode);
                removedItems.Add(clp);
            }
        }

        /// <summary>
        /// Vrací true, pokud je clp v seznamu.
        /// </summary>
        /// <param name="clp">Dotazovaný ClpModel</param>
        /// <returns>true když je vTabulce obsažen objekt clp.</returns>
        public bool ContainsItem(CheckFillingItem clp)
        {
            return items.ContainsKey(clp.Barcode);
        }

        public void UpdateUserControl(IFillCheckFillingsNumberView view)
        {
            // With 3 items held and a view showing 0, all 3 are added in full, and the queued
            // changes are discarded by the clears below.
            if (view.ItemCount.Equals(0) && ItemCount > 0)
            {
                foreach (CheckFillingItem item in items.Values)
                {
                    view.AddContainer(item);
                }
            }
            else
            {
                foreach (CheckFillingItem item in this.addedItems)
                {
                    view.AddContainer(item);
                }
                // An item added and then removed before this call sits in both lists, so the view
                // first adds it and then removes it.
                foreach (CheckFillingItem item in this.removedItems)
                {
                    view.RemoveContainer(item);
                }
            }
            addedItems.Clear();
            removedItems.Clear();
        }

        public List<IBatchable> GetScannedContainers()
        {
            if (this.ItemList == null)
                return new List<IBatchable>();
            return ItemList.Select(i => i.Container).ToList();
        }

        public List<IBatchable> GetAlreadyFilledContainers()
        {
            // A FillCounter above zero marks a container as already filled; CanReset is true when
            // at least one such container exists.
            return GetScannedContainers().Where(container => container.FillCounter > 0).ToList();
        }

        public void RefreshAfterReset(IFillCheckFillingsNumberView view)
        {
            List<IBatchable> containers = GetAlreadyFilledContainers();
            foreach (IBatchable cont in containers)
            {
                cont.FillCounter = 0;
            }

            // The view is rebuilt from every item so it shows the zeroed counters; the pending
            // change lists are left as they are.
            view.ClearContainers();
            foreach (CheckFillingItem item in items.Values)
            {
                view.AddContainer(item);
            }
        }
    }
}
