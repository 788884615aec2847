/*
 * Shows the claim-data screen, where the user enters a document number and picks an order reason
 * before confirming or cancelling. The action fills the reason spinner with AddOrderReason. That
 * method keeps each OrderReason in _orderReasons and adds its ToString text to the spinner at the
 * same position, so a selected spinner position maps back to the object. On OK, the handler reads
 * the document number and the code of the selected reason at click time and passes both to the
 * ClaimDataOkClicked callback through PerformButtonClicked. Cancel passes its plain callback.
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
    /// The screen of IDeliveryEnterClaimDataView.
    /// </summary>
    [Activity(Label = "DeliveryEnterClaimDataActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryEnterClaimDataActivity : AActivity, IDeliveryEnterClaimDataView
    {
        /// <summary>
        /// Parallel to the spinner entries: index i here is entry i in the spinner. This holds
        /// because ClearOrderReasons and AddOrderReason change both together, and OnCreate empties
        /// the spinner while this list is still new.
        /// </summary>
        private List<OrderReason> _orderReasons = new List<OrderReason>();
        private ClaimDataOkClicked _okButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryEnterClaimData);
            FindViewById<Button>(Resource.Id.DeliveryEnterClaimDataOk).Click += DeliveryEnterClaimDataOk_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterClaimDataCancel).Click += DeliveryEnterClaimDataCancel_Click;
            // Empties the reason spinner so its positions line up with the empty _orderReasons
            // list.
            ClearSpinnerStringSelection(Resource.Id.DeliveryEnterClaimDataOrderReasons);
        }
        #endregion

        #region --- IDeliveryEnterClaimDataView impl. ---
        public bool OrderReasonsVisible
        {
            // Converts the spinner's Android visibility state to a bool through the base helper
            // GetVisibility.
            get { return GetVisibility(FindViewById(Resource.Id.DeliveryEnterClaimDataOrderReasons).Visibility); }
            set { SetViewVisibility(Resource.Id.DeliveryEnterClaimDataOrderReasons, value); }
        }

        /// <summary>
        /// The order reason selected in the list, or null.
        /// </summary>
        public OrderReason Description
        {
            get
            {
                // Spinner reports -1 (AdapterView.InvalidPosition) when nothing is selected. The
                // range check turns that, and any position beyond the stored reasons, into null.
                // With three reasons added, position 1 yields the second one.
                int position = FindViewById<Spinner>(Resource.Id.DeliveryEnterClaimDataOrderReasons).SelectedItemPosition;
                return position >= 0 && position < _orderReasons.Count ? _orderReasons[position] : null;
            }
        }

        public ClaimDataOkClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string DescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterClaimDataDescriptionLabel, value); }
        }

        public string DocumentNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterClaimDataDocumentNumberLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterClaimDataOk, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterClaimDataCancel, value); }
        }

        public string DocumentNumber
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryEnterClaimDataDocumentNumber).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEnterClaimDataDocumentNumber, value); }
        }

        public bool DocumentNumberVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.DeliveryEnterClaimDataDocumentNumber, value);
                SetViewVisibility(Resource.Id.DeliveryEnterClaimDataDocumentNumberLabel, value);
            }
        }

        /// <summary>
        /// Does the same as DocumentNumberVisible: both setters show or hide the field and its
        /// label together.
        /// </summary>
        public bool DocumentNumberLabelVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.DeliveryEnterClaimDataDocumentNumber, value);
                SetViewVisibility(Resource.Id.DeliveryEnterClaimDataDocumentNumberLabel, value);
            }
        }

        public void ClearOrderReasons()
        {
            // Clearing the list and the spinner together keeps their indexes aligned for
            // Description.
            _orderReasons.Clear();
            ClearSpinnerStringSelection(Resource.Id.DeliveryEnterClaimDataOrderReasons);
        }

        public void AddOrderReason(OrderReason reason)
        {
            _orderReasons.Add(reason);
            // The spinner shows reason.ToString(). Description later finds the object by position,
            // not by this text, so reasons with the same text still map to the right object.
            AddSpinnerStringSelectionItem(Resource.Id.DeliveryEnterClaimDataOrderReasons, reason.ToString());
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// OK hands the typed document number and the code (Augru) of the selected order reason,
        /// empty when none is selected, to the action.
        /// </summary>
        private void DeliveryEnterClaimDataOk_Click(object sender, EventArgs e)
        {
            // A local copy is captured so that the lambda calls the callback that was set when OK
            // was pressed. A null callback ends the click without calling PerformButtonClicked.
            ClaimDataOkClicked okButtonClicked = _okButtonClicked;
            if (okButtonClicked == null)
            {
                return;
            }
            // Both values are read before PerformButtonClicked, so the lambda carries the text and
            // code as they were at the moment of the click.
            string number = DocumentNumber;
            string reason = Description == null ? string.Empty : Description.Augru;
            PerformButtonClicked(() => okButtonClicked(number, reason));
        }

        private void DeliveryEnterClaimDataCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
