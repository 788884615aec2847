/*
 * Binds one container item into a recycled list row and forwards row taps and checkbox changes to
 * callbacks given at creation. The constructor wires both events once. SetContainerItem then runs
 * on each bind and walks the column-visibility map, using GetTextViewLabel, GetTextViewValue and
 * GetItemValue to turn each column type into its header view, value view and item text. Checkbox
 * visibility is fixed per holder, while column visibility and headers arrive with each bind call.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Vallalor.Babel.BO;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;

namespace Vallalor.Babel.Droid.CardView.ContainerList
{
    class ContainerListViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Set once in the constructor and reapplied on every bind, so every item shown by this
        /// holder gets the same checkbox visibility.
        /// </summary>
        private ViewStates checkBoxVisible;

        public ContainerListViewHolder(Android.Views.View itemView, Action<int> listener, ViewStates checkBoxVisible, Action<int, CompoundButton.CheckedChangeEventArgs> checkBoxListener)
            : base(itemView)
        {
            // LayoutPosition is read when the tap happens, not when the handler is attached, so
            // the callback gets the row's current position even after the holder is rebound to
            // another item.
            itemView.Click += (sender, e) => listener(this.LayoutPosition);

            this.checkBoxVisible = checkBoxVisible;

            var checkBox = itemView.FindViewById<CheckBox>(Resource.Id.checkbox);
            // Uses the same late position lookup as the click handler; the event args carry the
            // new checked state.
            checkBox.CheckedChange += (sender, e) => checkBoxListener(this.LayoutPosition, e);
        }

        public void SetContainerItem(IContainerItem item, Dictionary<ContainerListColumnType, ViewStates> columnVisibility, Dictionary<ContainerListColumnType, string> columnHeader)
        {
            var checkBox = ItemView.FindViewById<CheckBox>(Resource.Id.checkbox);

            // Falls im Überprüfungsmodus dann wird die Checkbox angezeigt.
            checkBox.Visibility = checkBoxVisible;
            // Assigning Checked can raise CheckedChange when the value differs, so
            // checkBoxListener may run during binding with the item's stored state.
            checkBox.Checked = item.IsChecked;

            // Die Spalten durchlaufen und Wert sowie Sichtbarkeit setzen.
            foreach (var type in columnVisibility.Keys)
            {
                // Label Bezeichnung
                TextView tvLabel = GetTextViewLabel(type);

                // GetTextViewLabel returns null for Barcode and for unlisted types, so those
                // columns get no header. For example, Barcode sets only its value view.
                if (tvLabel != null)
                {
                    tvLabel.Visibility = columnVisibility[type];
                    // Any key in columnVisibility that has a label view must also be in
                    // columnHeader, or the indexer throws KeyNotFoundException.
                    tvLabel.Text = columnHeader[type];
                }

                // Inhalt der Spalte
                TextView tvValue = GetTextViewValue(type);

                // Item-Wert
                string value = GetItemValue(type, item);

                // A column with no value view is skipped, though its text has already been
                // computed. This happens for an unlisted type, or when FindViewById finds no view
                // with that id.
                if (tvValue != null)
                {
                    tvValue.Visibility = columnVisibility[type];
                    tvValue.Text = value;
                }
            }
        }

        /// <summary>
        /// Searches the row for the header TextView on every call rather than caching it. Barcode
        /// and unlisted types yield null.
        /// </summary>
        private TextView GetTextViewLabel(ContainerListColumnType type)
        {
            switch (type)
            {
                case ContainerListColumnType.Barcode:
                    return null;
                case ContainerListColumnType.ContainerType:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_container_type_label);
                case ContainerListColumnType.MaterialDescr:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_material_descr_label);
                case ContainerListColumnType.MaterialNumber:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_material_number_label);
                case ContainerListColumnType.ReturnPlant:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_return_plant_label);
                case ContainerListColumnType.ScannedType:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_s_nr_barcode_label);
                case ContainerListColumnType.FillCounter:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_fill_counter_label);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unlike the label lookup, this has a view for Barcode too, so all seven listed types can
        /// show a value.
        /// </summary>
        private TextView GetTextViewValue(ContainerListColumnType type)
        {
            switch (type)
            {
                case ContainerListColumnType.Barcode:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_container_barcode);
                case ContainerListColumnType.ContainerType:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_container_type);
                case ContainerListColumnType.MaterialDescr:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_material_descr);
                case ContainerListColumnType.MaterialNumber:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_material_number);
                case ContainerListColumnType.ReturnPlant:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_return_plant);
                case ContainerListColumnType.ScannedType:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_s_nr_barcode);
                case ContainerListColumnType.FillCounter:
                    return ItemView.FindViewById<TextView>(Resource.Id.tv_fill_counter);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the item's ready-made display text for the column. A type with no case gives an
        /// empty string rather than null.
        /// </summary>
        private string GetItemValue(ContainerListColumnType type, IContainerItem item)
        {
            switch (type)
            {
                case ContainerListColumnType.Barcode:
                    return item.DisplayedBarcode;
                case ContainerListColumnType.ContainerType:
                    return item.DisplayedContainerType;
                case ContainerListColumnType.MaterialDescr:
                    return item.DisplayedMaterialDescr;
                case ContainerListColumnType.MaterialNumber:
                    return item.DisplayedMaterialNumber;
                case ContainerListColumnType.ReturnPlant:
                    return item.DisplayedReturnPlant;
                case ContainerListColumnType.ScannedType:
                    return item.DisplayedScannedType;
                case ContainerListColumnType.FillCounter:
                    return item.DisplayedFillCounter;
                default:
                    return string.Empty;
                }
            }
        }
}
