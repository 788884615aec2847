/*
 * Backs a RecyclerView of product cards that supports text filtering, a configurable sort order
 * and at most one checked row. ProductListAdapter keeps unfilteredData as the full set and
 * displayedData as what is shown. ProductFilter searches the full set and hands its matches to the
 * DisplayedData setter, which re-sorts them and remaps the checked row. Matches cross the Java
 * filter boundary wrapped in JavaHolder objects by ObjectExtensions and are unwrapped on the way
 * back. Init and SetHandler set columns, icons, checkboxes, sort type and callbacks; the sort type
 * applies the next time data is set or added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Java.Interop;
using Android.Runtime;

namespace Vallalor.Babel.Droid.CardView.ProductList
{
    class ProductFilter : Filter
    {
        private ProductListAdapter adapter;

        public ProductFilter(ProductListAdapter adapter)
        {
            this.adapter = adapter;
        }

        /// <summary>
        /// Runs on the filter's worker thread. It keeps every unfiltered item whose
        /// DisplayedDescription contains the constraint, ignoring case. An empty constraint matches
        /// every item, because IndexOf of an empty string returns 0. Each match is wrapped in a
        /// JavaHolder so the list can travel in FilterResults.Values as a Java array.
        /// </summary>
        protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
        {
            var matchValues = new List<IProductItem>();
            matchValues.AddRange(adapter.UnfilteredData.Where(item => item.DisplayedDescription.IndexOf(constraint.ToString(), StringComparison.OrdinalIgnoreCase) >= 0));

            var results = new FilterResults
            {
                Values = Java.Lang.Object.FromArray(matchValues.Select(r => r.ToJavaObject()).ToArray()),
                Count = matchValues.Count
            };

            constraint.Dispose();

            return results;
        }

        /// <summary>
        /// Runs on the UI thread with the output of PerformFiltering. Unwrapping each holder with
        /// ToNetObject also disposes it. Assigning DisplayedData re-sorts the matches and keeps the
        /// checked item checked if it is still among them.
        /// </summary>
        protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
        {
            using (var values = results.Values)
                adapter.DisplayedData = values.ToArray<Java.Lang.Object>().Select(r => r.ToNetObject<IProductItem>()).ToList();

            constraint.Dispose();
            results.Dispose();
        }
    }

    /// <summary>
    /// Lets a .NET object be stored where the Android API expects a Java.Lang.Object.
    /// </summary>
    class JavaHolder : Java.Lang.Object
    {
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            Instance = instance;
        }
    }

    static class ObjectExtensions
    {
        /// <summary>
        /// Reverses ToJavaObject. Null gives the type's default, and a JavaHolder gives its stored
        /// instance cast to TObject. The holder is disposed in the finally block even if the cast
        /// fails, so each wrapper converts only once. Any other Java object throws.
        /// </summary>
        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            if (value == null)
            {
                return default(TObject);

            }
            else if (value is JavaHolder)
            {
                try
                {
                    return (TObject)((JavaHolder)value).Instance;
                }
                finally
                {
                    value.Dispose();
                }


            }
            else
            {
                throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
            }
        }

        /// <summary>
        /// A null reference becomes null rather than a holder. Value types are always wrapped, even
        /// when equal to their default, such as 0.
        /// </summary>
        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {
            if (Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
            {
                return null;
            }
            else
            {
                return new JavaHolder(value);
            }
        }
    }

    /// <summary>
    /// An Adapter is required to provide the data to be displayed in the RecyclerView and enough views to display its items.
    /// </summary>
    /// <remarks>
    /// Generates the views and replaces the content of some of these views (that is recycling) with new contents
    /// when the RecyclerView needs to display a new item.
    /// </remarks>
    public class ProductListAdapter : RecyclerView.Adapter, IFilterable
    {
        public event EventHandler<int> ItemClick;
        private ProductListColumnClick columnClicked;
        private ProductListItemChecked itemChecked;
        private const int noEntryChecked = -1;
        private List<IProductItem> displayedData = new List<IProductItem>();
        private List<IProductItem> unfilteredData = new List<IProductItem>();
        private Dictionary<ProductListColumnType, string> columnHeader = new Dictionary<ProductListColumnType, string>();
        private Dictionary<ProductListColumnType, ViewStates> columnVisibility = new Dictionary<ProductListColumnType, ViewStates>();
        private ViewStates iconVisibility = ViewStates.Gone;
        private ViewStates checkBoxVisibility = ViewStates.Gone;
        /// <summary>
        /// This is a position in displayedData, not an item, so it is remapped to the checked item
        /// whenever DisplayedData is replaced.
        /// </summary>
        private int checkedPosition = noEntryChecked;
        private ProductFilter filter;
        private int sortType = 0;

        public ProductListAdapter()
        {
            InitColumnTypeDictionaries();
            filter = new ProductFilter(this);
        }

        public List<IProductItem> DisplayedData
        {
            get
            {
                return displayedData;
            }
            set
            {
                // The checked item is read before the list is replaced, because checkedPosition
                // indexes the old list. Example: the item at position 2 is checked, and after
                // sorting the new list it sits at 0, so checkedPosition becomes 0. If the item is
                // absent, IndexOf returns -1, which equals noEntryChecked.
                IProductItem checkedItem = GetItem(checkedPosition);
                displayedData = value;

                // Sorts the list passed in, in place, so the caller's list is reordered too.
                SortDisplayedData();
                checkedPosition = (checkedItem != null) ? displayedData.IndexOf(checkedItem) : noEntryChecked;

                NotifyDataSetChanged();
            }
        }

        public List<IProductItem> UnfilteredData
        {
            get
            {
                return unfilteredData;
            }
            set
            {
                // Both fields now refer to the same list, and AddProductItem checks for this to
                // avoid adding an item twice. Until a filter result replaces displayedData,
                // sorting it also sorts unfilteredData.
                unfilteredData = value;
                DisplayedData = value;
            }
        }

        public override int ItemCount
        {
            get
            {
                return displayedData.Count;
            }
        }

        public Filter Filter
        {
            get
            {
                return filter;
            }
        }

        /// <summary>
		/// Replace the contents of a view (invoked by the layout manager)
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ProductListViewHolder vh = holder as ProductListViewHolder;
            // The material button is enabled only when a column-click handler is set and the item
            // is not a container product. checkedPosition is passed so the holder can compare it
            // with its own position.
            vh.SetProductItem(displayedData[position], columnVisibility, columnHeader, iconVisibility,
                                              checkBoxVisibility, checkedPosition, ((columnClicked != null) && (!displayedData[position].IsContainerProduct)));
        }

        /// <summary>
        /// Create new views (invoked by the layout manager).
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            //inflate your layout and pass it to view holder
            Android.Views.View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.materiallistcard, parent, false);
            ProductListViewHolder vh = new ProductListViewHolder(view, OnClick, OnCheckBoxCheckChanged, OnMaterialButtonClick);
            return vh;
        }

        private void OnClick(int position)
        {
            UpdateExpandedPosition(position);

            if (ItemClick != null)
                ItemClick(this, position);
        }

        /// <summary>
        /// DetailsDisplayed is stored on the item itself, so the expanded state survives recycling.
        /// Only the toggled row is redrawn.
        /// </summary>
        private void UpdateExpandedPosition(int position)
        {
            // toggle item state
            displayedData[position].DetailsDisplayed = !displayedData[position].DetailsDisplayed;
            NotifyItemChanged(position);
        }

        private void OnCheckBoxCheckChanged(int position, CompoundButton.CheckedChangeEventArgs e)
        {
            // The handler is called only when the checked position really changed, not when some
            // other row reports itself unchecked.
            if (UpdateCheckedPosition(position, e.IsChecked))
            {
                if (itemChecked != null)
                {
                    itemChecked(displayedData[position], e.IsChecked);
                }
            }
        }

        private void OnMaterialButtonClick(int position)
        {
            if (columnClicked != null)
            {
                columnClicked(displayedData[position].DisplayedMaterialNumber);
            }
        }

        /// <summary>
        /// Keeps at most one checked row and returns whether the state changed. Example: row 3 is
        /// checked and row 5 gets checked, so checkedPosition becomes 5, row 3 is redrawn to clear
        /// its checkbox, and the result is true. Unchecking row 5 afterwards resets the position to
        /// noEntryChecked and returns true. Unchecking row 4 instead returns false and changes
        /// nothing.
        /// </summary>
        private bool UpdateCheckedPosition(int position, bool isChecked)
        {
            if (isChecked)
            {
                int oldChecked = checkedPosition;
                checkedPosition = position;

                if ((oldChecked != noEntryChecked) && (oldChecked != position))
                {
                    NotifyItemChanged(oldChecked);
                }
                return true;
            }
            else
            {
                if (checkedPosition == position)
                {
                    checkedPosition = noEntryChecked;
                    return true;
                }
            }

            return false;
        }

        private void NotifyUpdate()
        {
            for (int position = 0; position < displayedData.Count; position++)
            {
                NotifyItemChanged(position);
            }
        }

        /// <summary>
        /// Gives every enum value a header entry and a visibility entry, so lookups by column type
        /// during binding always find a key. Columns start hidden with empty titles.
        /// </summary>
        private void InitColumnTypeDictionaries()
        {
            foreach (ProductListColumnType columnType in Enum.GetValues(typeof(ProductListColumnType)))
            {
                columnHeader.Add(columnType, string.Empty);
                columnVisibility.Add(columnType, ViewStates.Gone);
            }
        }

        private void SortDisplayedData()
        {
            // When the factory returns no comparer for sortType, the current order is kept.
            IComparer<IProductItem> comparer = ProductItemComparerFactory.GetComparer(sortType);
            if (comparer != null)
            {
                displayedData.Sort(comparer);
            }
        }

        public void SetHeaderTitle(ProductListColumnType type, string title)
        {
            if (columnHeader.ContainsKey(type))
            {
                columnHeader[type] = title;
            }
        }

        /// <summary>
        /// Only the listed columns are switched to Visible; the others keep their current state,
        /// which is Gone after construction. Nothing is re-sorted here, so the new sortType applies
        /// from the next DisplayedData assignment or AddProductItem.
        /// </summary>
        public void Init(List<ProductListColumn> columns, bool showIcons, bool showCheckBox, int sortType)
        {
            foreach (ProductListColumn column in columns)
            {
                columnVisibility[column.Type] = ViewStates.Visible;
            }

            iconVisibility = (showIcons) ? ViewStates.Visible : ViewStates.Gone;
            checkBoxVisibility = (showCheckBox) ? ViewStates.Visible : ViewStates.Gone;

            this.sortType = sortType;
        }

        public void Init(ProductListConfig plc, bool showIcons, int sortType)
        {
            // This overload always hides the checkboxes.
            Init(plc.Columns, showIcons, false, sortType);
        }

        public void ClearDisplayedData()
        {
            displayedData.Clear();
            unfilteredData.Clear();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// When the fields share one list the item is added only once. The list is re-sorted on
        /// every add.
        /// </summary>
        public void AddProductItem(IProductItem item)
        {
            displayedData.Add(item);
            if (!ReferenceEquals(displayedData, unfilteredData))
                unfilteredData.Add(item);
            SortDisplayedData();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Out-of-range indexes, including noEntryChecked, give null instead of throwing, and the
        /// DisplayedData setter relies on this.
        /// </summary>
        public IProductItem GetItem(int index)
        {
            if (index >= displayedData.Count || index < 0)
            {
                return null;
            }
            return displayedData[index];
        }

		public void SetHandler(ProductListColumnClick columnClick, ProductListItemChecked itemChecked)
        {
            this.columnClicked = columnClick;
            this.itemChecked = itemChecked;
        }

        /// <summary>
        /// Checks the first displayed item that Equals the argument. It returns false when the item
        /// is not displayed, for example because a filter removed it, and then leaves the checked
        /// row unchanged. The itemChecked callback is not raised here.
        /// </summary>
        public bool CheckItem(IProductItem item)
        {
            for (int position = 0; position < displayedData.Count; position++)
            {
                if (displayedData[position].Equals(item))
                {
                    UpdateCheckedPosition(position, true);
                    return true;
                }
            }

            return false;
        }
    }
}
