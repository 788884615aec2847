/*
 * Backs the main delivery screen. It shows customer and delivery details as text, two check boxes,
 * and eight buttons: deliver, return, claim, print note, extra services, finish, header text and
 * other delivery. A presenter fills it through IDeliveryMainView setters, which pass values by
 * resource id to SetTextViewValue, SetViewVisibility, SetViewItemEnabled and SetCheckBoxChecked,
 * and it assigns one ButtonClicked delegate per button. OnCreate wires each button's Click to a
 * handler that passes the matching delegate to PerformButtonClicked. SetButtonsStyle colours four
 * button captions from a DeliveryButtonsStyle on the UI thread.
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
    /// The screen of IDeliveryMainView.
    /// </summary>
    [Activity(Label = "DeliveryMainActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryMainActivity : AActivity, IDeliveryMainView
    {
        /// <summary>
        /// One delegate per button, assigned by the presenter. Each field stays null until set and
        /// is read only when its button is clicked.
        /// </summary>
        private ButtonClicked _deliverClicked;
        private ButtonClicked _returnClicked;
        private ButtonClicked _claimClicked;
        private ButtonClicked _printNoteClicked;
        private ButtonClicked _extraServicesClicked;
        private ButtonClicked _finishDeliveryClicked;
        private ButtonClicked _headerTextClicked;
        private ButtonClicked _otherDeliveryClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the FindViewById calls below, or they find no buttons
            // to wire.
            SetContentView(Resource.Layout.DeliveryMain);
            // Each Click is subscribed once, here. The presenter changes what a button does by
            // replacing the delegate field, not the subscription.
            FindViewById<Button>(Resource.Id.DeliveryMainDeliver).Click += DeliveryMainDeliver_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainReturn).Click += DeliveryMainReturn_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainClaim).Click += DeliveryMainClaim_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainPrintNote).Click += DeliveryMainPrintNote_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainExtraServices).Click += DeliveryMainExtraServices_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainFinishDelivery).Click += DeliveryMainFinishDelivery_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainHeaderText).Click += DeliveryMainHeaderText_Click;
            FindViewById<Button>(Resource.Id.DeliveryMainOtherDelivery).Click += DeliveryMainOtherDelivery_Click;
        }
        #endregion

        #region --- IDeliveryMainView impl. ---
        /// <summary>
        /// Label setters take caption texts, and value setters such as KunNr, Name1, Stras,
        /// ZipCity, DeliveryNumber and DeliveryDate take the data shown beside them. All of them
        /// are write-only; this class offers no way to read these values back.
        /// </summary>
        public string CustomerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainCustomerNoLabel, value); }
        }

        public string KunNr
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainKunNr, value); }
        }

        public string NameLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainNameLabel, value); }
        }

        public string Name1
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainName1, value); }
        }

        public string AddressLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainAddressLabel, value); }
        }

        public string Stras
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainStras, value); }
        }

        public string ZipCity
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainZipCity, value); }
        }

        public string DeliveryNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainDeliveryNumberLabel, value); }
        }

        public string DeliveryNumber
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainDeliveryNumber, value); }
        }

        public bool DeliveryNumberVisible
        {
            set
            {
                // Shows or hides the number and its label together, so the label never stands
                // without its value.
                SetViewVisibility(Resource.Id.DeliveryMainDeliveryNumber, value);
                SetViewVisibility(Resource.Id.DeliveryMainDeliveryNumberLabel, value);
            }
        }

        public string DeliveryDateLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainDeliveryDateLabel, value); }
        }

        public string DeliveryDate
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainDeliveryDate, value); }
        }

        /// <summary>
        /// Visibility goes through SetViewVisibility and is set separately from the Enable setters
        /// further down, which use SetViewItemEnabled.
        /// </summary>
        public bool DeliverButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryMainDeliver, value); }
        }

        public bool ReturnButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryMainReturn, value); }
        }

        public bool ClaimButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryMainClaim, value); }
        }

        public bool ExtraServiceButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryMainExtraServices, value); }
        }

        public bool HeaderTextButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryMainHeaderText, value); }
        }

        public bool PrintButtonVisible
        {
            set { SetViewVisibility(Resource.Id.DeliveryMainPrintNote, value); }
        }

        /// <summary>
        /// Enable setters exist here for five buttons only: deliver, return, claim, extra services
        /// and print note.
        /// </summary>
        public bool DeliverButtonEnable
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryMainDeliver, value); }
        }

        public bool ReturnButtonEnable
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryMainReturn, value); }
        }

        public bool ClaimButtonEnable
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryMainClaim, value); }
        }

        public bool ExtraServiceButtonEnable
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryMainExtraServices, value); }
        }

        public bool PrintButtonEnable
        {
            set { SetViewItemEnabled(Resource.Id.DeliveryMainPrintNote, value); }
        }

        public string DeliveryButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainDeliver, value); }
        }

        public string ReturnButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainReturn, value); }
        }

        public string ClaimButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainClaim, value); }
        }

        public string PrintNoteButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainPrintNote, value); }
        }

        /// <summary>
        /// The caption of the extra-services button is set under the name
        /// SpecialServicesButtonText.
        /// </summary>
        public string SpecialServicesButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainExtraServices, value); }
        }

        public string FinishDeliveryButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainFinishDelivery, value); }
        }

        public string HeaderTextButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainHeaderText, value); }
        }

        public string OtherDeliveryButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryMainOtherDelivery, value); }
        }

        /// <summary>
        /// Each handler property reads and writes its field directly, so assigning null clears the
        /// button's handler.
        /// </summary>
        public ButtonClicked DeliverClicked
        {
            get { return _deliverClicked; }
            set { _deliverClicked = value; }
        }

        public ButtonClicked ReturnClicked
        {
            get { return _returnClicked; }
            set { _returnClicked = value; }
        }

        public ButtonClicked ClaimClicked
        {
            get { return _claimClicked; }
            set { _claimClicked = value; }
        }

        public ButtonClicked PrintNoteClicked
        {
            get { return _printNoteClicked; }
            set { _printNoteClicked = value; }
        }

        public ButtonClicked ExtraServicesClicked
        {
            get { return _extraServicesClicked; }
            set { _extraServicesClicked = value; }
        }

        public ButtonClicked FinishDeliveryClicked
        {
            get { return _finishDeliveryClicked; }
            set { _finishDeliveryClicked = value; }
        }

        public ButtonClicked HeaderTextClicked
        {
            get { return _headerTextClicked; }
            set { _headerTextClicked = value; }
        }

        public ButtonClicked OtherDeliveryClicked
        {
            get { return _otherDeliveryClicked; }
            set { _otherDeliveryClicked = value; }
        }

        public bool DeliverCostcenter
        {
            // Check box states are pushed from the presenter through SetCheckBoxChecked; there is
            // no getter for them.
            set { SetCheckBoxChecked(Resource.Id.DeliveryMainDeliverCostcenter, value); }
        }

        public bool DeliverProductionOrder
        {
            set { SetCheckBoxChecked(Resource.Id.DeliveryMainDeliverProductionOrder, value); }
        }

        /// <summary>
        /// Runs the finish handler as a click on the finish button does.
        /// </summary>
        public void PerformFinishClick()
        {
            PerformButtonClicked(_finishDeliveryClicked);
        }

        /// <summary>
        /// Colours the captions of the deliver, return, claim and service buttons: green when done,
        /// red when something is still open, the default colour when nothing is planned.
        /// </summary>
        public void SetButtonsStyle(DeliveryButtonsStyle style)
        {
            // Posted to the UI thread because it changes views. The style's colours are read when
            // the block runs, not when this method is called.
            RunOnUiThread(() =>
            {
                // Only these four buttons are coloured here; print note, finish, header text and
                // other delivery are left untouched.
                SetButtonColor(Resource.Id.DeliveryMainDeliver, style.DeliverButtonColor);
                SetButtonColor(Resource.Id.DeliveryMainReturn, style.ReturnButtonColor);
                SetButtonColor(Resource.Id.DeliveryMainClaim, style.ClaimButtonColor);
                SetButtonColor(Resource.Id.DeliveryMainExtraServices, style.ServiceButtonColor);
            });
        }

        /// <summary>
        /// Its only caller is the UI-thread block in SetButtonsStyle, which matters because it
        /// changes a view directly.
        /// </summary>
        private void SetButtonColor(int buttonId, DeliveryButtonColor color)
        {
            int colorId;
            // Green maps to the ok colour and Red to the error colour; any other value of the enum
            // falls through to the default colour.
            switch (color)
            {
                case DeliveryButtonColor.Green:
                    colorId = Resource.Color.textview_ok_color;
                    break;
                case DeliveryButtonColor.Red:
                    colorId = Resource.Color.textview_error_color;
                    break;
                default:
                    colorId = Resource.Color.textview_default_color;
                    break;
            }
            // GetColorStateList loads the chosen colour resource, and its state list becomes the
            // caption's text colour.
            FindViewById<Button>(buttonId).SetTextColor(GetColorStateList(colorId));
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each handler reads its field at click time, so a delegate assigned after OnCreate still
        /// takes effect.
        /// </summary>
        private void DeliveryMainDeliver_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_deliverClicked);
        }

        private void DeliveryMainReturn_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_returnClicked);
        }

        private void DeliveryMainClaim_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_claimClicked);
        }

        private void DeliveryMainPrintNote_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_printNoteClicked);
        }

        private void DeliveryMainExtraServices_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_extraServicesClicked);
        }

        private void DeliveryMainFinishDelivery_Click(object sender, EventArgs e)
        {
            // Uses the same delegate as PerformFinishClick, so a click and a finish triggered from
            // code take one path.
            PerformButtonClicked(_finishDeliveryClicked);
        }

        private void DeliveryMainHeaderText_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_headerTextClicked);
        }

        private void DeliveryMainOtherDelivery_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_otherDeliveryClicked);
        }
        #endregion
    }
}
