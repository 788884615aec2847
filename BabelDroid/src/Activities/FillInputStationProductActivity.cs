/*
 * Binds a layout of text fields, two buttons and a storage-location spinner to
 * IFillInputStationProductView, so a presenter can set captions and values through properties and
 * read back the entered filling station, product number, booking date and chosen location.
 * OnCreate inflates the layout and routes the OK click, the search click and every product-number
 * text change into delegates the presenter has assigned. Storage locations are held twice, in
 * step: the objects sit in _storageLocations and their ToString texts sit in the spinner, so a
 * spinner position is also a list index. ClearStorageLocations empties both at once.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IFillInputStationProductView.
    /// </summary>
    [Activity(Label = "FillInputStationProductActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillInputStationProductActivity : AActivity, IFillInputStationProductView
    {
        /// <summary>
        /// Holds the location objects in the same order as the spinner's items, so index i here is
        /// spinner position i; the StorageLocation property relies on this in both directions.
        /// </summary>
        private List<StorageLocation> _storageLocations = new List<StorageLocation>();
        /// <summary>
        /// Delegates supplied by the presenter stay null until assigned. The click handlers read
        /// them when the control fires, so they can be replaced at any time.
        /// </summary>
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _searchButtonClicked;
        private ButtonClicked _productNumberChangedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillInputStationProduct);
            FindViewById<Button>(Resource.Id.FillInputStationProductOk).Click += FillInputStationProductOk_Click;
            FindViewById<Button>(Resource.Id.FillInputStationProductSearch).Click += FillInputStationProductSearch_Click;
            // TextChanged fires on each change of the field's text, so ProductNumberChangedEvent
            // runs on every edit rather than once when the user leaves the field.
            FindViewById<EditText>(Resource.Id.FillInputStationProductProductNumber).TextChanged += FillInputStationProductProductNumber_TextChanged;
            // Starts the spinner with no items, so spinner positions and list indexes begin
            // aligned on an empty list.
            ClearSpinnerStringSelection(Resource.Id.FillInputStationProductStorageLocation);
        }
        #endregion

        #region --- IFillInputStationProductView impl. ---
        public string FillingStationNoLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductFillingStationNoLabel, value); }
        }

        public string ProductNoLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductProductNoLabel, value); }
        }

        public string SelectFillingStationLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductSelectFillingStationLabel, value); }
        }

        public string SelectProductLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductSelectProductLabel, value); }
        }

        public string BookingDateLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductBookingDateLabel, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string SearchButtonText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductSearch, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductOk, value); }
        }

        public ButtonClicked SearchButtonClicked
        {
            get { return _searchButtonClicked; }
            set { _searchButtonClicked = value; }
        }

        public string FillingStation
        {
            get { return FindViewById<EditText>(Resource.Id.FillInputStationProductFillingStation).Text; }
            set { SetTextViewValue(Resource.Id.FillInputStationProductFillingStation, value); }
        }

        public string Description
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductDescription, value); }
        }

        public string ProductNumber
        {
            get { return FindViewById<EditText>(Resource.Id.FillInputStationProductProductNumber).Text; }
            set { SetTextViewValue(Resource.Id.FillInputStationProductProductNumber, value); }
        }

        public bool OkButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.FillInputStationProductOk, value); }
        }

        public bool BookingDateEnabled
        {
            set { SetViewItemEnabled(Resource.Id.FillInputStationProductBookingDate, value); }
        }

        public string ReserveTimeLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductReserveTimeLabel, value); }
        }

        public ButtonClicked ProductNumberChangedEvent
        {
            get { return _productNumberChangedEvent; }
            set { _productNumberChangedEvent = value; }
        }

        public string BookingDate
        {
            get { return FindViewById<EditText>(Resource.Id.FillInputStationProductBookingDate).Text; }
            set { SetTextViewValue(Resource.Id.FillInputStationProductBookingDate, value); }
        }

        public StorageLocation StorageLocation
        {
            get
            {
                // SelectedItemPosition is -1 when nothing is selected, for example right after
                // ClearStorageLocations, and the range check then returns null instead of indexing
                // out of bounds. With three locations added and the second one chosen, position is
                // 1 and _storageLocations[1] is returned.
                int position = FindViewById<Spinner>(Resource.Id.FillInputStationProductStorageLocation).SelectedItemPosition;
                return position >= 0 && position < _storageLocations.Count ? _storageLocations[position] : null;
            }
            set
            {
                // IndexOf matches by StorageLocation's equality, so the value should be one of the
                // objects passed to AddStorageLocation. For a location that was never added, it
                // yields -1 and the spinner keeps its current selection.
                int position = _storageLocations.IndexOf(value);
                if (position >= 0)
                {
                    // The selection change goes through RunOnUiThread so this setter can be called
                    // off the UI thread. Because position is a local, the posted lambda selects
                    // the index computed here.
                    RunOnUiThread(() => FindViewById<Spinner>(Resource.Id.FillInputStationProductStorageLocation).SetSelection(position));
                }
            }
        }

        public string StorageLocationLabelText
        {
            set { SetTextViewValue(Resource.Id.FillInputStationProductStorageLocationLabel, value); }
        }

        /// <summary>
        /// True only while the filling-station field holds input focus.
        /// </summary>
        public bool FillingStationFocused
        {
            get { return FindViewById(Resource.Id.FillInputStationProductFillingStation).IsFocused; }
        }

        public void AddStorageLocation(StorageLocation location)
        {
            // The list and the spinner are appended together, so the new location's list index
            // equals its spinner position.
            _storageLocations.Add(location);
            AddSpinnerStringSelectionItem(Resource.Id.FillInputStationProductStorageLocation, location.ToString());
        }

        public void ClearStorageLocations()
        {
            // Both are emptied together. Clearing only one would make StorageLocation return the
            // wrong entry or null.
            _storageLocations.Clear();
            ClearSpinnerStringSelection(Resource.Id.FillInputStationProductStorageLocation);
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillInputStationProductOk_Click(object sender, EventArgs e)
        {
            // Each handler passes the stored delegate to the base class's PerformButtonClicked,
            // reading the field at click time so the latest assignment is used.
            PerformButtonClicked(_okButtonClicked);
        }

        private void FillInputStationProductSearch_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_searchButtonClicked);
        }

        private void FillInputStationProductProductNumber_TextChanged(object sender, EventArgs e)
        {
            PerformButtonClicked(_productNumberChangedEvent);
        }
        #endregion
    }
}
