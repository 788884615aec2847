/*
 * Collects the items of an unload as an IDeliverable whose item list is filled by scanning. Each
 * scanned container or batch of untracked goods is first matched against items that require it,
 * then against items that accept it as extraload. Anything that matches neither gets a new item.
 * Item numbers run in steps of ten. The barcode queries group each item's barcodes under "01" for
 * empty items and "02" for the others.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// UnloadCollection class
    /// </summary>
    public class UnloadCollection : IDeliverable
    {
        List<IItem> items = new List<IItem>();


        #region IDeliverable Members

        /// <summary>
        /// The status flags and Number are fixed: getters return false or an empty string, and
        /// setters discard the value.
        /// </summary>
        public bool IsPicked
        {
            get { return false; }
            set { }
        }

        public bool IsLoaded
        {
            get { return false; }
        }

        public bool IsUpdated
        {
            get { return false; }
        }

        public string Number
        {
            get { return string.Empty; }
            set { }
        }

        public List<IItem> Items
        {
            get { return items; }
        }


        public bool Needs(IContainer container)
        {
            // Every entry is cast to UnloadItem, so the list is expected to hold only that type.
            foreach (IItem item in items)
            {
                if ((item as UnloadItem).Requires(container))
                {
                    return true;
                }
            }
            return false;
        }


        public bool Needs(IUntracked untracked)
        {
            foreach (IItem item in items)
            {
                if ((item as UnloadItem).Requires(untracked))
                {
                    return true;
                }
            }
            return false;
        }


        public void Add(IContainer container)
        {
            // Search order matters: an item that requires the container wins over one that would
            // take it as extraload, and only the first match receives it.
            foreach (IItem item in items)
            {
                if ((item as UnloadItem).Requires(container))
                {
                    (item as UnloadItem).AddPickedContainer(container);
                    return;
                }
            }
            foreach (IItem item in items)
            {
                if ((item as UnloadItem).AllowsContainerAsExtraload(container))
                {
                    (item as UnloadItem).AddPickedContainer(container);
                    return;
                }
            }
            // No item took the container, so a new item is built from its full product when Status
            // is "02" and from its empty product otherwise. The item is numbered by
            // GetNextItemNumber and then given the container.
            UnloadItem newItem = new UnloadItem((container.Status.Equals("02") ? container.FullProduct : container.EmptyProduct), GetNextItemNumber(), true);
            items.Add(newItem);
            newItem.AddPickedContainer(container);
        }


        public void Add(IUntracked untracked)
        {
            IItem requiredItem = null;

            foreach (IItem item in items)
            {
                // Only the first item that requires or accepts the untracked goods receives them.
                if ((item as UnloadItem).Requires(untracked) || (item as UnloadItem).AllowsUntrackedAsExtraload(untracked))
                {
                    (item as UnloadItem).AddPickedUntracked(untracked);
                    requiredItem = item;
                    break;
                }
            }
            // An extraload item whose actual quantity is zero after the update is dropped from the
            // list. When no item matched, goods with a quantity of zero or less create nothing.
            if (requiredItem != null && (requiredItem as UnloadItem).IsExtraload && requiredItem.QuantityActual == 0)
            {
                items.Remove(requiredItem);
            }
            else if (requiredItem == null && untracked.Quantity > 0)
            {
                UnloadItem newItem = new UnloadItem(untracked.Product, GetNextItemNumber(), true);
                items.Add(newItem);
                newItem.AddPickedUntracked(untracked);
            }
        }


        public void Remove(IContainer container)
        {
            IItem removeItem = null;
            foreach (IItem item in items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    (item as UnloadItem).RemovePickedContainer(container);
                    removeItem = item;
                    break;
                }
            }
            // Removing the last container from an extraload item removes the item itself;
            // non-extraload items stay even when their actual quantity is zero.
            if (removeItem != null && (removeItem as UnloadItem).IsExtraload && removeItem.QuantityActual == 0)
            {
                items.Remove(removeItem);
            }
        }


        public void AddRequiredUntracked(IUntracked untracked)
        {
            UnloadItem compatibleItem = null;
            foreach (IItem item in items)
            {
                // Matching is by material number only. When no item carries that material, a new
                // one is created with false as its third argument.
                if (item.MatNr.Equals(untracked.ProductNumber))
                {
                    compatibleItem = item as UnloadItem;
                    break;
                }
            }
            if (compatibleItem == null)
            {
                compatibleItem = new UnloadItem(untracked.Product, GetNextItemNumber(), false);
                items.Add(compatibleItem);
            }
            compatibleItem.AddRequiredUntracked(untracked);
        }


        public string GetNextItemNumber()
        {
            // Takes the highest item number that parses as an integer and adds 10, skipping
            // numbers that do not parse. With items "10", "20" and "A" the result is "30"; with no
            // items it is "10".
            int maxItemNumber = 0;
            int itemNumber = 0;
            foreach (IItem item in items)
            {
                try
                {
                    itemNumber = Int32.Parse(item.ItemNumber);
                    if (itemNumber > maxItemNumber)
                    {
                        maxItemNumber = itemNumber;
                    }
                }
                catch
                {
                    ;
                }
            }

            maxItemNumber += 10;
            return maxItemNumber.ToString();
        }

        public Dictionary<string, List<string>> GetRequiredBarcodes()
        {
            // Both keys are always present, even when no item contributes: barcodes of empty items
            // go under "01" and all others under "02".
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            result.Add("02", new List<string>());
            result.Add("01", new List<string>());
            List<string> barcodePairs;
            foreach (IItem item in items)
            {
                barcodePairs = (item as UnloadItem).GetRequiredBarcodes();
                if ((item as UnloadItem).IsEmpty)
                {
                    result["01"].AddRange(barcodePairs);
                }
                else
                {
                    result["02"].AddRange(barcodePairs);
                }
            }
            return result;
        }

        public Dictionary<string, List<string>> GetExtraloadBarcodes()
        {
            // Uses the same grouping as GetRequiredBarcodes, filled from each item's extraload
            // barcodes.
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            result.Add("02", new List<string>());
            result.Add("01", new List<string>());
            List<string> barcodePairs;
            foreach (IItem item in items)
            {
                barcodePairs = (item as UnloadItem).GetExtraloadBarcodes();
                if ((item as UnloadItem).IsEmpty)
                {
                    result["01"].AddRange(barcodePairs);
                }
                else
                {
                    result["02"].AddRange(barcodePairs);
                }
            }
            return result;
        }

        #endregion
    }
}
