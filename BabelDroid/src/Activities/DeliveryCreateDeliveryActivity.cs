/*
 * Android screen for entering the header data of a new delivery, with vehicle and driver details,
 * customer number and purchase order, and sales organisation fields, plus an OK and a
 * search-customer button. Text fields are read and written directly through their edit views.
 * Flags such as the mandatory markers are kept as checkbox states in the layout. Sales document
 * types are held twice, as objects in a private list and as strings in a spinner. The two stay in
 * step only because ClearSalesDocumentTypes and AddSalesDocumentType change both together, and the
 * SalesDocumentType property maps spinner positions to list indices.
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
    /// The screen of IDeliveryCreateDeliveryView.
    /// </summary>
    [Activity(Label = "DeliveryCreateDeliveryActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryCreateDeliveryActivity : AActivity, IDeliveryCreateDeliveryView
    {
        /// <summary>
        /// Parallel to the spinner items, so index i here is the object whose text is shown at
        /// spinner position i. It starts empty, matching the spinner as prepared in OnCreate.
        /// </summary>
        private List<SalesDocumentType> _salesDocumentTypes = new List<SalesDocumentType>();
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Callback for the search-customer button. Like the OK callback, it is read only when the
        /// button is pressed, so it may be assigned after OnCreate.
        /// </summary>
        private ButtonClicked _searchCustomerButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryCreateDelivery);
            FindViewById<Button>(Resource.Id.DeliveryCreateDeliveryOk).Click += DeliveryCreateDeliveryOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryCreateDeliverySearchCustomer).Click += DeliveryCreateDeliverySearchCustomer_Click;
            // Runs after SetContentView because the spinner must already exist.
            // ClearSalesDocumentTypes makes the same call together with clearing the private list.
            ClearSpinnerStringSelection(Resource.Id.DeliveryCreateDeliverySalesDocumentType);
        }
        #endregion

        #region --- IDeliveryCreateDeliveryView impl. ---
        public bool VehicleIdVisible
        {
            // The getter checks only the edit field, while the setter changes the field and its
            // label together. Both therefore match unless something else changes one of them.
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryCreateDeliveryVehicleId).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryVehicleId, value);
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryVehicleIdLabel, value);
            }
        }

        public bool VehicleIdMandatory
        {
            // The mandatory flag is stored as a checkbox state in the layout rather than in a
            // field, so the getter and setter both go through that checkbox.
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryVehicleIdMandatory).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryVehicleIdMandatory, value); }
        }

        public string VehicleId
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryVehicleId).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryVehicleId, value); }
        }

        public string VehicleIdLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryVehicleIdLabel, value); }
        }

        public bool DriverNameVisible
        {
            // Same pattern as VehicleIdVisible: the setter toggles the driver-name field and its
            // label together, and the getter reads the field only.
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryCreateDeliveryDriverName).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryDriverName, value);
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryDriverNameLabel, value);
            }
        }

        public bool DriverNameMandatory
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryDriverNameMandatory).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryDriverNameMandatory, value); }
        }

        public string DriverName
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryDriverName).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDriverName, value); }
        }

        public string DriverNameLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDriverNameLabel, value); }
        }

        public bool DriverIdVisible
        {
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryCreateDeliveryDriverId).Visibility); }
            set
            {
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryDriverId, value);
                SetViewVisibility(Resource.Id.DeliveryCreateDeliveryDriverIdLabel, value);
            }
        }

        public bool DriverIdMandatory
        {
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryDriverIdMandatory).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryDriverIdMandatory, value); }
        }

        public string DriverId
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryDriverId).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDriverId, value); }
        }

        public string DriverIdLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDriverIdLabel, value); }
        }

        public bool CustomerIsCombo
        {
            // Whether the customer entry is a combo is kept as a checkbox state; this property
            // does not itself switch any input control.
            get { return FindViewById<CheckBox>(Resource.Id.DeliveryCreateDeliveryCustomerIsCombo).Checked; }
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryCustomerIsCombo, value); }
        }

        public string CustomerNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryCustomerNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryCustomerNumber, value); }
        }

        public string CustomerPoNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryCustomerPoNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryCustomerPoNumber, value); }
        }

        public string CustomerPoDate
        {
            // The PO date is passed as plain text in both directions; no date parsing or
            // formatting happens here.
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryCustomerPoDate).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryCustomerPoDate, value); }
        }

        /// <summary>
        /// The type selected in the spinner; setting a type that was not added leaves the selection
        /// as it is.
        /// </summary>
        public SalesDocumentType SalesDocumentType
        {
            get
            {
                // SelectedItemPosition is -1 when the spinner has no selection, and the bounds
                // check also covers a spinner holding more rows than the list; both cases give
                // null. Example: after types A, B and C are added, a selection at position 1
                // returns B.
                int position = FindViewById<Spinner>(Resource.Id.DeliveryCreateDeliverySalesDocumentType).SelectedItemPosition;
                return position >= 0 && position < _salesDocumentTypes.Count ? _salesDocumentTypes[position] : null;
            }
            set
            {
                // IndexOf compares with Equals and returns the first match, so a null or unknown
                // type gives -1 and the selection is left as it is.
                int position = _salesDocumentTypes.IndexOf(value);
                if (position >= 0)
                {
                    // The spinner is changed through RunOnUiThread so the setter can be called
                    // from a background thread. Off the UI thread the change is queued, so an
                    // immediate read of the getter may still see the old position.
                    RunOnUiThread(() => FindViewById<Spinner>(Resource.Id.DeliveryCreateDeliverySalesDocumentType).SetSelection(position));
                }
            }
        }

        public string SalesOrganisation
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliverySalesOrganisation).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliverySalesOrganisation, value); }
        }

        public string DistributionChannel
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryDistributionChannel).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDistributionChannel, value); }
        }

        public string Division
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryDivision).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDivision, value); }
        }

        public string Plant
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliveryPlant).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryPlant, value); }
        }

        public string SalesOffice
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryCreateDeliverySalesOffice).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliverySalesOffice, value); }
        }

        public bool CustomerIsEnabled
        {
            // Unlike the label setters, the enabled state can be read back; the getter asks the
            // view itself.
            get { return FindViewById(Resource.Id.DeliveryCreateDeliveryCustomerIs).Enabled; }
            set { SetViewItemEnabled(Resource.Id.DeliveryCreateDeliveryCustomerIs, value); }
        }

        public bool SearchCustomerVisible
        {
            // Shows or hides only the search button; the customer number field is unaffected.
            set { SetViewVisibility(Resource.Id.DeliveryCreateDeliverySearchCustomer, value); }
        }

        public string CustomerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryCustomerNoLabel, value); }
        }

        public string CustomerPoNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryCustomerPoNumberLabel, value); }
        }

        public string CustomerPoDateLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryCustomerPoDateLabel, value); }
        }

        public string SalesDocumentTypeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliverySalesDocumentTypeLabel, value); }
        }

        public string SalesOrganisationLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliverySalesOrganisationLabel, value); }
        }

        public string DistributionChannelLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDistributionChannelLabel, value); }
        }

        public string DivisionLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryDivisionLabel, value); }
        }

        public string PlantLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryPlantLabel, value); }
        }

        public string SalesOfficeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliverySalesOfficeLabel, value); }
        }

        public string SearchCustomerButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliverySearchCustomer, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryCreateDeliveryOk, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked SearchCustomerButtonClicked
        {
            get { return _searchCustomerButtonClicked; }
            set { _searchCustomerButtonClicked = value; }
        }

        public bool DivisionReadonly
        {
            // Write-only flag stored as a checkbox state; this class does not change the division
            // field's enabled state from it.
            set { SetCheckBoxChecked(Resource.Id.DeliveryCreateDeliveryDivisionReadonly, value); }
        }

        public void ClearSalesDocumentTypes()
        {
            // The private list is cleared and then the spinner, so both drop every entry and
            // positions stay aligned for the next AddSalesDocumentType calls.
            _salesDocumentTypes.Clear();
            ClearSpinnerStringSelection(Resource.Id.DeliveryCreateDeliverySalesDocumentType);
        }

        /// <summary>
        /// The spinner shows the type's text (SalesDocumentType.ToString).
        /// </summary>
        public void AddSalesDocumentType(SalesDocumentType docType)
        {
            // Appending to both in the same order keeps list index i and spinner position i on the
            // same type. Duplicates are allowed, and the SalesDocumentType setter then selects the
            // first of them.
            _salesDocumentTypes.Add(docType);
            AddSpinnerStringSelectionItem(Resource.Id.DeliveryCreateDeliverySalesDocumentType, docType.ToString());
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryCreateDeliveryOk_Click(object sender, EventArgs e)
        {
            // Both handlers forward their stored callback to PerformButtonClicked and ignore the
            // sender and event arguments.
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryCreateDeliverySearchCustomer_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_searchCustomerButtonClicked);
        }
        #endregion
    }
}
