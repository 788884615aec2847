/*
 * Shows a screen where a document number is typed in and the shipment and deliveries already
 * loaded are listed. It works as a passive view: a presenter assigns the AddButtonClicked and
 * OkButtonClicked delegates, pushes captions and list content in through the interface members,
 * and reads the typed number back through Number. Android Click events are routed to whichever
 * delegate is assigned at the moment of the click. List changes all go to the one adapter held in
 * a field and are posted with RunOnUiThread, so they reach the RecyclerView on the UI thread
 * whatever thread calls them.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Load;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.CardView.DeliverableList;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ILoadEnterSapDocNumberView.
    /// </summary>
    [Activity(Label = "LoadEnterSapDocNumberActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class LoadEnterSapDocNumberActivity : AActivity, ILoadEnterSapDocNumberView
    {
        private ButtonClicked _addButtonClicked;
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Created along with the activity object and kept for its whole life, so captions and rows
        /// set at any time land in the same adapter. The LoadVehicle layout type is fixed here for
        /// every row.
        /// </summary>
        private DeliverableListAdapter _deliverableListAdapter = new DeliverableListAdapter(DeliverableListLayoutType.LoadVehicle);

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before any FindViewById call; otherwise the lookups find
            // nothing and the Click subscriptions below fail.
            SetContentView(Resource.Layout.LoadEnterSapDocNumber);
            FindViewById<Button>(Resource.Id.LoadEnterSapDocNumberAdd).Click += LoadEnterSapDocNumberAdd_Click;
            FindViewById<Button>(Resource.Id.LoadEnterSapDocNumberOk).Click += LoadEnterSapDocNumberOk_Click;
            RecyclerView deliverableList = FindViewById<RecyclerView>(Resource.Id.LoadEnterSapDocNumberDeliverableList);
            // A RecyclerView shows no rows until it has a layout manager; a linear one is used
            // here.
            deliverableList.SetLayoutManager(new LinearLayoutManager(this));
            deliverableList.SetAdapter(_deliverableListAdapter);
        }
        #endregion

        #region --- ILoadEnterSapDocNumberView impl. ---
        public ButtonClicked AddButtonClicked
        {
            get { return _addButtonClicked; }
            set { _addButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public string AddButtonText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberAdd, value); }
        }

        /// <summary>
        /// The caption of delivery rows in the loaded list.
        /// </summary>
        public string DeliveryNodeText
        {
            set { RunOnUiThread(() => _deliverableListAdapter.DeliveryNodeText = value); }
        }

        public string DeliveryTourNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberDeliveryTourNumberLabel, value); }
        }

        public string LoadedLabelText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberLoadedLabel, value); }
        }

        public string Number
        {
            // Read fresh from the EditText on each get, so the presenter sees whatever is typed at
            // that moment.
            get { return FindViewById<EditText>(Resource.Id.LoadEnterSapDocNumberNumber).Text; }
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberNumber, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.LoadEnterSapDocNumberOk, value); }
        }

        /// <summary>
        /// The caption of the tour (shipment) row in the loaded list.
        /// </summary>
        public string TourNodeText
        {
            set { RunOnUiThread(() => _deliverableListAdapter.ShipmentNodeText = value); }
        }

        public void AddDelivery(Delivery delivery)
        {
            // Deliveries go through the same AddDeliverable call as the shipment in SetShipment,
            // so both kinds of row live in one adapter.
            RunOnUiThread(() => _deliverableListAdapter.AddDeliverable(delivery));
        }

        /// <summary>
        /// Empties the list of loaded shipments and deliveries.
        /// </summary>
        public void Clear()
        {
            RunOnUiThread(() => _deliverableListAdapter.ClearDisplayedData());
        }

        /// <summary>
        /// The shipment (tour) is listed with its deliveries; a ticket without shipment has none.
        /// </summary>
        public void SetShipment(Shipment shipment)
        {
            // A null shipment adds nothing and leaves the current list untouched.
            if (shipment != null)
            {
                RunOnUiThread(() => _deliverableListAdapter.AddDeliverable(shipment));
            }
        }
        #endregion

        #region --- button clicked handlers ---
        private void LoadEnterSapDocNumberAdd_Click(object sender, EventArgs e)
        {
            // The delegate field is read at click time, so a delegate assigned after OnCreate is
            // still the one used.
            PerformButtonClicked(_addButtonClicked);
        }

        private void LoadEnterSapDocNumberOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion
    }
}
