
/*
 * Defines a screen for the messages on a container. Three lists (message types, standard messages
 * and assigned messages) are each filled by an Add method and emptied by a matching Clear method.
 * The caller reads MessageType, StandardMessage, FreeTextMessage, ExpiryDate and DeleteMessage as
 * strings. Three slots cover assigning a standard message, assigning free text and deleting.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmContainerMessagesView : IBabelView
    {
        ButtonClicked AssignFreeTextMessageButtonClicked
        {
            get;
            set;
        }

        ButtonClicked AssignStandardMessageButtonClicked
        {
            get;
            set;
        }

        ButtonClicked DeleteMessageButtonClicked
        {
            get;
            set;
        }

        void AddAssignedMessage(string message);

        void AddMessageType(string messageType);

        void AddStandardMessage(string message);

        string AssignFreeTextMessageButtonText
        {
            set;
        }

        string AssignMessageLabelText
        {
            set;
        }

        string AssignStandardMessageButtonText
        {
            set;
        }

        void ClearAssignedMessagesComboBox();

        void ClearMessageTypeComboBox();

        void ClearStandardMessagesComboBox();

        string DeleteMessage
        {
            get;
            set;
        }

        string DeleteMessageButtonText
        {
            set;
        }

        string DeleteMessageLabelText
        {
            set;
        }

        /// <summary>
        /// The expiry date is a string, so parsing and validation stay with the caller.
        /// </summary>
        string ExpiryDate
        {
            get;
            set;
        }

        string ExpiryDateLabelText
        {
            set;
        }

        /// <summary>
        /// Read-only: the caller cannot prefill or clear the free-text input through this
        /// interface.
        /// </summary>
        string FreeTextMessage
        {
            get;
        }

        string MessageType
        {
            get;
            set;
        }

        string MessageTypeLabelText
        {
            set;
        }

        string StandardMessage
        {
            get;
            set;
        }
    }
}
