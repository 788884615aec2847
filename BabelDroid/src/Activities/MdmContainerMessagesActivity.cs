/*
 * Lets the user assign a standard or free-text message to a container and remove an assigned one,
 * passing each action to the presenter through IMdmContainerMessagesView. OnCreate wires the
 * assign, free-text and delete buttons to handlers that hand the matching ButtonClicked field to
 * PerformButtonClicked. The presenter fills the three spinners with the Clear and Add methods and
 * sets captions through setter-only properties. When a delegate fires, it reads the user's choices
 * back from the spinner and text-field getters.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Droid.Activities
{
    [Activity(Label = "MdmContainerMessagesActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmContainerMessagesActivity : AActivity, IMdmContainerMessagesView
    {
        #region Private Fields

        ButtonClicked assignFreeTextMessageButtonClicked;
        ButtonClicked assignStandardMessageButtonClicked;
        ButtonClicked deleteMessageButtonClicked;

        #endregion Private Fields

        #region Protected Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be inflated before FindViewById can find the buttons. Before
            // SetContentView the lookups return null, and the Click subscriptions below would
            // throw.
            SetContentView(Resource.Layout.mdm_container_messages);

            Button buttonAssign = FindViewById<Button>(Resource.Id.btnMdmContainerMessagesAssign);
            buttonAssign.Click += MdmContainerMessagesButtonAssign_Click;

            Button buttonDelete = FindViewById<Button>(Resource.Id.btnMdmContainerMessagesDelete);
            buttonDelete.Click += MdmContainerMessagesButtonDelete_Click;

            Button buttonFreeTextMessage = FindViewById<Button>(Resource.Id.btnMdmContainerMessagesFreetextmessage);
            buttonFreeTextMessage.Click += MdmContainerMessagesButtonFreeTextMessage_Click;
        }

        #endregion Protected Methods

        #region IMdmContainerMessagesView members

        public ButtonClicked AssignFreeTextMessageButtonClicked
        {
            get { return assignFreeTextMessageButtonClicked; }
            set { assignFreeTextMessageButtonClicked = value; }
        }

        public ButtonClicked AssignStandardMessageButtonClicked
        {
            get { return assignStandardMessageButtonClicked; }
            set { assignStandardMessageButtonClicked = value; }
        }

        public ButtonClicked DeleteMessageButtonClicked
        {
            get { return deleteMessageButtonClicked; }
            set { deleteMessageButtonClicked = value; }
        }

        /// <summary>
        /// Each handler reads its delegate field when the click happens, not when the handler is
        /// subscribed. The presenter can therefore assign or replace the delegates at any time
        /// after OnCreate.
        /// </summary>
        void MdmContainerMessagesButtonFreeTextMessage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(assignFreeTextMessageButtonClicked);
        }

        /// <summary>
        /// The button with the Assign id triggers the standard-message delegate. Free text has its
        /// own button and delegate.
        /// </summary>
        void MdmContainerMessagesButtonAssign_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(assignStandardMessageButtonClicked);
        }

        void MdmContainerMessagesButtonDelete_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(deleteMessageButtonClicked);
        }

        public string AssignFreeTextMessageButtonText
        {
            // In Android a Button is a TextView subclass, so the same text helper that sets labels
            // also sets button captions.
            set { SetTextViewValue(Resource.Id.btnMdmContainerMessagesFreetextmessage, value); }
        }

        public string AssignMessageLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmContainerMessagesAssignmessage, value); }
        }

        public string AssignStandardMessageButtonText
        {
            set { SetTextViewValue(Resource.Id.btnMdmContainerMessagesAssign, value); }
        }

        public string DeleteMessage
        {
            // Works on the spinner that AddAssignedMessage fills, so this value names the assigned
            // message chosen for removal when DeleteMessageButtonClicked fires.
            get { return this.GetSpinnerStringSelection(Resource.Id.spMdmContainerMessagesDelete); }
            set { this.SetSpinnerStringSelection(Resource.Id.spMdmContainerMessagesDelete, value); }
        }

        public string DeleteMessageButtonText
        {
            set { SetTextViewValue(Resource.Id.btnMdmContainerMessagesDelete, value); }
        }

        public string DeleteMessageLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmContainerMessagesDelete, value); }
        }

        public string ExpiryDate
        {
            // Returns the raw text of the field with no parsing or format check. Any date rules
            // apply wherever the string is read.
            get { return FindViewById<EditText>(Resource.Id.txtMdmContainerMessagesExpirydate).Text; }
            set { SetTextViewValue(Resource.Id.txtMdmContainerMessagesExpirydate, value); }
        }

        public string ExpiryDateLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmContainerMessagesExpirydate, value); }
        }

        public string FreeTextMessage
        {
            // Get-only: the view never writes the free text, it only hands the typed text to the
            // presenter.
            get { return FindViewById<EditText>(Resource.Id.txtMdmContainerMessagesFreetextmessage).Text; }
        }

        public string MessageType
        {
            // MessageType, StandardMessage and DeleteMessage share the spinner helpers, but each
            // one uses its own spinner id, so their selections are independent.
            get { return GetSpinnerStringSelection(Resource.Id.spMdmContainerMessagesMessagetype); }
            set { SetSpinnerStringSelection(Resource.Id.spMdmContainerMessagesMessagetype, value); }
        }

        public string MessageTypeLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmContainerMessagesMessagetype, value); }
        }

        public string StandardMessage
        {
            get { return GetSpinnerStringSelection(Resource.Id.spMdmContainerMessagesStandardmessage); }
            set { this.SetSpinnerStringSelection(Resource.Id.spMdmContainerMessagesStandardmessage, value); }
        }

        public void AddAssignedMessage(string message)
        {
            this.AddSpinnerStringSelectionItem(Resource.Id.spMdmContainerMessagesDelete, message);
        }

        public void AddMessageType(string messageType)
        {
            this.AddSpinnerStringSelectionItem(Resource.Id.spMdmContainerMessagesMessagetype, messageType);
        }

        public void AddStandardMessage(string message)
        {
            this.AddSpinnerStringSelectionItem(Resource.Id.spMdmContainerMessagesStandardmessage, message);
        }

        /// <summary>
        /// Each Clear method targets the same spinner as one Add method:
        /// ClearAssignedMessagesComboBox pairs with AddAssignedMessage, ClearMessageTypeComboBox
        /// with AddMessageType, and ClearStandardMessagesComboBox with AddStandardMessage.
        /// </summary>
        public void ClearAssignedMessagesComboBox()
        {
            this.ClearSpinnerStringSelection(Resource.Id.spMdmContainerMessagesDelete);
        }

        public void ClearMessageTypeComboBox()
        {
            this.ClearSpinnerStringSelection(Resource.Id.spMdmContainerMessagesMessagetype);
        }

        public void ClearStandardMessagesComboBox()
        {
            this.ClearSpinnerStringSelection(Resource.Id.spMdmContainerMessagesStandardmessage);
        }

        #endregion IMdmContainerMessagesView members
    }
}
