/*
 * Drives a scanning screen for IFillScanBarcodeView: a barcode field, OK, Palletize and Charge
 * Complete buttons, an automatic cross border movement check box and a RecyclerView of containers.
 * OnCreate inflates the layout, wires each control to a handler and attaches the container list to
 * _containerListAdapter. The presenter fills that list through ClearBarcodes, AddContainer and the
 * two Init methods. Each of these runs its adapter call through RunOnUiThread, so it can be used
 * from a background thread. Button clicks forward parameterless delegates to PerformButtonClicked,
 * while the check box passes its new checked state to a one-argument delegate.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.ContainerList;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IFillScanBarcodeView.
    /// </summary>
    [Activity(Label = "FillScanBarcodeActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillScanBarcodeActivity : AActivity, IFillScanBarcodeView
    {
        /// <summary>
        /// The only delegate that takes an argument; it receives the check box's new state.
        /// </summary>
        private CheckboxCheckedChanged _automaticCrossBorderMovementButtonClicked;
        private ButtonClicked _chargeCompleteButtonClicked;
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _palletizeButtonClicked;
        /// <summary>
        /// Created with the activity, before OnCreate, so the RecyclerView shows the same adapter
        /// that the presenter's list methods change.
        /// </summary>
        private ContainerListAdapter _containerListAdapter = new ContainerListAdapter();

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillScanBarcode);
            FindViewById<Button>(Resource.Id.FillScanBarcodeChargeComplete).Click += FillScanBarcodeChargeComplete_Click;
            FindViewById<Button>(Resource.Id.FillScanBarcodeOk).Click += FillScanBarcodeOk_Click;
            FindViewById<Button>(Resource.Id.FillScanBarcodePalletize).Click += FillScanBarcodePalletize_Click;
            // CheckedChange fires on each change of the box's state and carries that state in the
            // event args.
            FindViewById<CheckBox>(Resource.Id.FillScanBarcodeAutoCBM).CheckedChange += FillScanBarcodeAutoCBM_CheckedChange;
            RecyclerView containerList = FindViewById<RecyclerView>(Resource.Id.FillScanBarcodeContainerList);
            // A RecyclerView shows nothing without a layout manager; LinearLayoutManager stacks
            // the container rows in a single vertical list.
            containerList.SetLayoutManager(new LinearLayoutManager(this));
            containerList.SetAdapter(_containerListAdapter);
        }
        #endregion

        #region --- IFillScanBarcodeView impl. ---
        public bool AutoCBMCheckBoxVisible
        {
            set { SetViewVisibility(Resource.Id.FillScanBarcodeAutoCBM, value); }
        }

        public bool AutoCBMCheckBoxChecked
        {
            // Reads the check box state directly from the view on the calling thread.
            get { return FindViewById<CheckBox>(Resource.Id.FillScanBarcodeAutoCBM).Checked; }
            set { SetCheckBoxChecked(Resource.Id.FillScanBarcodeAutoCBM, value); }
        }

        public bool PalletizeButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.FillScanBarcodePalletize, value); }
        }

        public bool ChargeCompleteButtonEnabled
        {
            set { SetViewItemEnabled(Resource.Id.FillScanBarcodeChargeComplete, value); }
        }

        public string AutomaticCrossBorderMovementCheckBoxText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeAutoCBM, value); }
        }

        public string PalletizeButtonText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodePalletize, value); }
        }

        public string ChargeCompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeChargeComplete, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeBarcodeLabel, value); }
        }

        public string QuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeQuantityLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeOk, value); }
        }

        public string ProductDescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeProductDescriptionLabel, value); }
        }

        public string QuantityValueLabelText
        {
            set { SetTextViewValue(Resource.Id.FillScanBarcodeQuantityValueLabel, value); }
        }

        public string Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.FillScanBarcodeBarcode).Text; }
            set { SetTextViewValue(Resource.Id.FillScanBarcodeBarcode, value); }
        }

        public CheckboxCheckedChanged AutomaticCrossBorderMovementButtonClicked
        {
            get { return _automaticCrossBorderMovementButtonClicked; }
            set { _automaticCrossBorderMovementButtonClicked = value; }
        }

        public ButtonClicked ChargeCompleteButtonClicked
        {
            get { return _chargeCompleteButtonClicked; }
            set { _chargeCompleteButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked PalletizeButtonClicked
        {
            get { return _palletizeButtonClicked; }
            set { _palletizeButtonClicked = value; }
        }

        /// <summary>
        /// The scanned containers are shown in the container list (no check boxes).
        /// </summary>
        public void ClearBarcodes()
        {
            // RunOnUiThread runs the call at once when already on the UI thread and posts it there
            // otherwise, since the adapter backs a visible RecyclerView.
            RunOnUiThread(() => _containerListAdapter.ClearDisplayedData());
        }

        public void AddContainer(ContainerListPosition container)
        {
            RunOnUiThread(() => _containerListAdapter.AddContainerItem(container));
        }

        public void InitContainerListColumns(List<ContainerListColumn> columns, bool largeScreen)
        {
            // Hands the column list to the adapter's Init on the UI thread.
            RunOnUiThread(() => _containerListAdapter.Init(columns, false));
        }

        public void InitContainerListHeader(ContainerListColumnType type, string headerText)
        {
            RunOnUiThread(() =>
            {
                // After the title is set, NotifyDataSetChanged makes the RecyclerView rebind its
                // views so the new header text appears. Both calls run in the same posted lambda,
                // so they happen in this order.
                _containerListAdapter.SetHeaderTitle(type, headerText);
                _containerListAdapter.NotifyDataSetChanged();
            });
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// The automatic cross border movement box hands its new state to the action.
        /// </summary>
        private void FillScanBarcodeAutoCBM_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Copies the field to a local so the null check and the later call use the same
            // delegate, even if the presenter reassigns the field in between.
            CheckboxCheckedChanged automaticCrossBorderMovementButtonClicked = _automaticCrossBorderMovementButtonClicked;
            if (automaticCrossBorderMovementButtonClicked == null)
            {
                // With no delegate assigned, the state change is ignored and nothing reaches
                // PerformButtonClicked.
                return;
            }
            // The checked state is taken now and closed over as a plain bool. Wrapping the call in
            // a parameterless lambda lets it take the same PerformButtonClicked path as the
            // buttons: ticking the box calls the delegate with true, and clearing it calls it with
            // false.
            bool active = e.IsChecked;
            PerformButtonClicked(() => automaticCrossBorderMovementButtonClicked(active));
        }

        private void FillScanBarcodeChargeComplete_Click(object sender, EventArgs e)
        {
            // Reads the delegate at click time, so one assigned after OnCreate is used.
            PerformButtonClicked(_chargeCompleteButtonClicked);
        }

        private void FillScanBarcodeOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void FillScanBarcodePalletize_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_palletizeButtonClicked);
        }
        #endregion
    }
}
