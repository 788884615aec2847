/*
 * Android screen for creating a stock delivery. It has vehicle and driver fields, a supplying
 * plant, purchasing organisation and group, two checkboxes, and a receiving plant that can be
 * typed or picked from a spinner. Receiving plants are kept both as objects in a private list and
 * as strings in the spinner, and the two stay aligned because ClearReceivingPlants and
 * AddReceivingPlant change both together. Typing in the text field raises ReceivingPlantChanged,
 * and a spinner selection raises SelectedRecPlantChanged. The presenter can then call
 * SetSelectedReceivingPlant to move the spinner to the typed plant, or SetEnteredReceivingPlant to
 * copy the picked plant into the text field.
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
    /// The screen of IDeliveryCreateDeliveryStockView.
    /// </summary>
    [Activity(Label = "DeliveryCreateDeliveryStockActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryCreateDeliveryStockActivity : AActivity, IDeliveryCreateDeliveryStockView
    {
        /// <summary>
        /// Index i here is the plant shown at spinner position i. The list starts empty, like the
        /// spinner after OnCreate.
        /// </summary>
        private List<Plant> _receivingPlants = new List<Plant>();
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _receivingPlantChanged;
        /// <summary>
        /// Callbacks for the text field and the spinner. Each is read when its event fires, so the
        /// presenter may assign it after OnCreate.
        /// </summary>
        private ButtonClicked _selectedRecPlantChanged;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be loaded before the views are looked up and their events
            // subscribed.
            SetContentView(Resource.Layout.DeliveryCreateDeliveryStock);
            FindViewById<Button>(Resource.Id.DeliveryCreateDeliveryStockOk).Click += DeliveryCreateDeliveryStockOk_Click;
            // The receiving plant can be typed or picked from the list; each reports its change.
            FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockReceivingPlant).TextChanged += DeliveryCreateDeliveryStockReceivingPlant_TextChanged;
            // ItemSelected also fires when the selection is changed from code by SetSelection, as
            // in ReceivingPlant or SetSelectedReceivingPlant, so those calls can lead back to
            // SelectedRecPlantChanged.
            FindViewById<Spinner>(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList).ItemSelected += DeliveryCreateDeliveryStockReceivingPlantList_ItemSelected;
            ClearSpinnerStringSelection(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList);
        }
        #endregion

        #region --- IDeliveryCreateDeliveryStockView impl. ---
        public bool VehicleIdVisible
        {
            // The setter shows or hides the vehicle field and its label together; the getter reads
            // the field only.
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryCreateDeliveryStockVehicleId).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryStockVehicleId, value);
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryStockVehicleIdLabel, value);
            }
        }

        public bool VehicleIdMandatory
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryStockVehicleIdMandatory).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryStockVehicleIdMandatory, value); }
        }

        public string VehicleId
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockVehicleId).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockVehicleId, value); }
        }

        public string VehicleIdLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockVehicleIdLabel, value); }
        }

        public bool DriverNameVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryCreateDeliveryStockDriverName).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryStockDriverName, value);
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryStockDriverNameLabel, value);
            }
        }

        public bool DriverNameMandatory
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryStockDriverNameMandatory).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryStockDriverNameMandatory, value); }
        }

        public string DriverName
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockDriverName).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockDriverName, value); }
        }

        public string DriverNameLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockDriverNameLabel, value); }
        }

        public bool DriverIdVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryCreateDeliveryStockDriverId).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryStockDriverId, value);
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryStockDriverIdLabel, value);
            }
        }

        public bool DriverIdMandatory
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryStockDriverIdMandatory).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryStockDriverIdMandatory, value); }
        }

        public string DriverId
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockDriverId).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockDriverId, value); }
        }

        public string DriverIdLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockDriverIdLabel, value); }
        }

        public string SupplyingPlant
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockSupplyingPlant).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockSupplyingPlant, value); }
        }

        public string PurchOrg
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockPurchOrg).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockPurchOrg, value); }
        }

        public string PurchGroup
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockPurchGroup).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockPurchGroup, value); }
        }

        public bool EmtpiesCheckBoxChecked
        {
            // Both checkbox flags are kept only as checkbox states and are read back from the view
            // on each access.
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryStockEmpties).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryStockEmpties, value); }
        }

        public bool ConfirmStatusChangeCheckBoxChecked
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryStockConfirmStatusChange).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryStockConfirmStatusChange, value); }
        }

        /// <summary>
        /// The plant selected in the list (the first entry, an empty plant, when nothing was
        /// picked).
        /// </summary>
        public Plant ReceivingPlant
        {
            get
            {
                // SelectedItemPosition is -1 with no selection, and that or a position beyond the
                // plant list yields null. Example: with plants P0, P1 and P2 added, position 2
                // returns P2.
                int position = FindViewById<Spinner>(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList).SelectedItemPosition;
                return position >= 0 && position < _receivingPlants.Count ? _receivingPlants[position] : null;
            }
            set
            {
                // IndexOf matches with Equals and takes the first hit, so a plant not in the list
                // leaves the spinner unchanged.
                int position = _receivingPlants.IndexOf(value);
                if (position >= 0)
                {
                    // Posted through RunOnUiThread so a caller off the UI thread can set it. In
                    // that case the getter may read the old position until the queued call runs.
                    RunOnUiThread(() => FindViewById<Spinner>(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList).SetSelection(position));
                }
            }
        }

        public string ReceivingPlantText
        {
            // Returns the typed text as entered, without upper-casing; only
            // SetSelectedReceivingPlant converts it.
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryStockReceivingPlant).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockReceivingPlant, value); }
        }

        public string SupplyingPlantLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockSupplyingPlantLabel, value); }
        }

        public string PurchOrgLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockPurchOrgLabel, value); }
        }

        public string PurchGroupLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockPurchGroupLabel, value); }
        }

        public string EmptiesCheckBoxText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockEmpties, value); }
        }

        public string ConfirmStatusChangeCheckBoxText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockConfirmStatusChange, value); }
        }

        public string ReceivingPlantLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryStockOk, value); }
        }

        public bool PurchOrgEnabled
        {
            // Only the enabled state of the purchasing fields changes; their text is not touched
            // here.
            set { SetViewItemEnabled(Resource.Id.DeliveryCreateDeliveryStockPurchOrg, value); }
        }

        public bool PurchGroupEnabled
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryCreateDeliveryStockPurchGroup, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked ReceivingPlantChanged
        {
            get { return _receivingPlantChanged; }
            set { _receivingPlantChanged = value; }
        }

        public ButtonClicked SelectedRecPlantChanged
        {
            get { return _selectedRecPlantChanged; }
            set { _selectedRecPlantChanged = value; }
        }

        public void ClearReceivingPlants()
        {
            // The list is cleared before the spinner, so both are empty together and later
            // AddReceivingPlant calls start at position 0 in each.
            _receivingPlants.Clear();
            ClearSpinnerStringSelection(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList);
        }

        public void AddReceivingPlant(Plant p)
        {
            _receivingPlants.Add(p);
            // The spinner shows the plant's ToString text while the list keeps the object, and the
            // two are matched by position.
            AddSpinnerStringSelectionItem(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList, p.ToString());
        }

        /// <summary>
        /// The plant picked from the list is written into the text field.
        /// </summary>
        public void SetEnteredReceivingPlant()
        {
            // Needs a selected position inside the list, because ReceivingPlant returns null
            // otherwise and Werks is read from the result.
            ReceivingPlantText = ReceivingPlant.Werks;
        }

        /// <summary>
        /// The list follows the typed plant (compared in upper case); a plant not in the list
        /// selects the empty entry.
        /// </summary>
        public void SetSelectedReceivingPlant()
        {
            // The typed text is upper-cased, and each plant's Werks is compared as stored with
            // Equals. Example: typed "ab12" becomes "AB12" and selects the plant whose Werks is
            // exactly "AB12".
            string werks = ReceivingPlantText.ToUpper();
            int position = _receivingPlants.FindIndex(p => p.Werks.Equals(werks));
            if (position < 0)
            {
                // With no match, the spinner falls back to the plant whose Werks is empty, if one
                // was added. Otherwise both searches give -1 and the selection is not changed.
                position = _receivingPlants.FindIndex(p => p.Werks.Equals(string.Empty));
            }
            if (position >= 0)
            {
                // The selection change is queued on the UI thread, and a changed selection raises
                // ItemSelected and thus SelectedRecPlantChanged.
                RunOnUiThread(() => FindViewById<Spinner>(Resource.Id.DeliveryCreateDeliveryStockReceivingPlantList).SetSelection(position));
            }
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryCreateDeliveryStockOk_Click(object sender, EventArgs e)
        {
            // The OK handler forwards only its stored callback and ignores the sender and event
            // arguments.
            PerformButtonClicked(_okButtonClicked);
        }

        /// <summary>
        /// Raised on each text change, so typing a four-character plant one key at a time calls the
        /// ReceivingPlantChanged callback four times.
        /// </summary>
        private void DeliveryCreateDeliveryStockReceivingPlant_TextChanged(object sender, EventArgs e)
        {
            PerformButtonClicked(_receivingPlantChanged);
        }

        private void DeliveryCreateDeliveryStockReceivingPlantList_ItemSelected(object sender, EventArgs e)
        {
            // Forwards spinner selections to SelectedRecPlantChanged. The event's position is not
            // passed on; ReceivingPlant reports the current selection.
            PerformButtonClicked(_selectedRecPlantChanged);
        }
        #endregion
    }
}
