/*
 * Backs the extra-services screen, which shows delivery number and barcode fields, a
 * scanned-quantity label, a product list from AProductListActivity, a spinner of available extra
 * services, and OK, cancel and save buttons. A presenter drives it through
 * IDeliveryExtraServicesView. It fills the spinner with ClearExtraServices and AddExtraService,
 * reads the choice through ExtraService, and receives clicks through three ButtonClicked
 * delegates, each passed to PerformButtonClicked by its handler. _extraServices holds the services
 * in spinner order, so a spinner position is also an index into it. SelectExtraService lets a
 * scanned product number pick the spinner entry, blocking its caller until the UI thread has done
 * so.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IDeliveryExtraServicesView.
    /// </summary>
    [Activity(Label = "DeliveryExtraServicesActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryExtraServicesActivity : AProductListActivity, IDeliveryExtraServicesView
    {
        /// <summary>
        /// Parallel to the spinner: entry n is the service shown at spinner position n. Only
        /// ClearExtraServices and AddExtraService change it, and each updates the spinner at the
        /// same time.
        /// </summary>
        private List<AvailableExtraService> _extraServices = new List<AvailableExtraService>();
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;
        private ButtonClicked _saveButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryExtraServices);
            // Passes the list view's id to InitAdapter of AProductListActivity. SetDeliveryItems
            // later hands its items to the same base class through SetItems.
            InitAdapter(Resource.Id.DeliveryExtraServicesProductList);
            FindViewById<Button>(Resource.Id.DeliveryExtraServicesOk).Click += DeliveryExtraServicesOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryExtraServicesCancel).Click += DeliveryExtraServicesCancel_Click;
            FindViewById<Button>(Resource.Id.DeliveryExtraServicesSave).Click += DeliveryExtraServicesSave_Click;
            // Starts the spinner empty, in step with the empty _extraServices list.
            ClearSpinnerStringSelection(Resource.Id.DeliveryExtraServicesExtraService);
        }
        #endregion

        #region --- IDeliveryExtraServicesView impl. ---
        public string DeliveryNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesDeliveryNoLabel, value); }
        }

        public string DeliveryNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryExtraServicesDeliveryNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesDeliveryNumber, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesBarcodeLabel, value); }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryExtraServicesBarcode).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesBarcode, value); }
        }

        public string ScannedQuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesScannedQuantityLabel, value); }
        }

        public string ScannedQuantityValueLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesScannedQuantityValueLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesOk, value); }
        }

        public bool ProductListFullSize
        {
            // The flag is shown as the checked state of a check box; this setter changes no sizes
            // itself.
            set { SetCheckBoxChecked(Resource.Id.DeliveryExtraServicesProductListFullSize, value); }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public void SetDeliveryItems(List<IProductItem> items)
        {
            SetItems(items);
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesCancel, value); }
        }

        public string SaveButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryExtraServicesSave, value); }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public ButtonClicked SaveButtonClicked
        {
            get { return _saveButtonClicked; }
            set { _saveButtonClicked = value; }
        }

        /// <summary>
        /// The service selected in the list, or null.
        /// </summary>
        public AvailableExtraService ExtraService
        {
            get
            {
                // -1 when nothing is selected. That value, or any position past the list's end,
                // yields null, so callers must handle having no service.
                int position = FindViewById<Spinner>(Resource.Id.DeliveryExtraServicesExtraService).SelectedItemPosition;
                return position >= 0 && position < _extraServices.Count ? _extraServices[position] : null;
            }
        }

        public void ClearExtraServices()
        {
            _extraServices.Clear();
            ClearSpinnerStringSelection(Resource.Id.DeliveryExtraServicesExtraService);
        }

        public void AddExtraService(AvailableExtraService service)
        {
            _extraServices.Add(service);
            // The spinner shows the service's ToString text, while the list keeps the object
            // itself for ExtraService to return.
            AddSpinnerStringSelectionItem(Resource.Id.DeliveryExtraServicesExtraService, service.ToString());
        }

        /// <summary>
        /// Selects the service with the given product number (a scanned barcode); false when no
        /// listed service has it. Returns once the selection is made, since the action reads
        /// ExtraService right afterwards.
        /// </summary>
        public bool SelectExtraService(string matnr)
        {
            // Compares ProductNumber exactly, and the first match wins. For example, with services
            // numbered "100" and "200", matnr "200" gives position 1.
            int position = _extraServices.FindIndex(service => service.ProductNumber.Equals(matnr));
            // No listed service has this number, so nothing is posted and the current selection
            // stays.
            if (position < 0)
            {
                return false;
            }

            // Starts unsignalled; the UI-thread block sets it only after SetSelection has run.
            ManualResetEvent selected = new ManualResetEvent(false);
            RunOnUiThread(() =>
            {
                FindViewById<Spinner>(Resource.Id.DeliveryExtraServicesExtraService).SetSelection(position);
                selected.Set();
            });
            // Blocks until the posted block has run, so ExtraService already reflects the new
            // position when this returns. On the UI thread, RunOnUiThread runs the block at once,
            // so the event is already set by this point.
            selected.WaitOne();
            return true;
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each button handler passes its presenter-assigned delegate, as it is at click time, to
        /// PerformButtonClicked.
        /// </summary>
        private void DeliveryExtraServicesOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void DeliveryExtraServicesCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }

        private void DeliveryExtraServicesSave_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_saveButtonClicked);
        }
        #endregion
    }
}
