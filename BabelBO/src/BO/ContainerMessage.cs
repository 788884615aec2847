/*
 * Wraps a backend container-message record that holds one message type per transaction area.
 * MessageType writes a single value to five of those areas and reads back "E" if any of them holds
 * an error. IsError and IsInformation use IsDisplayed to pick the one area that matches a given
 * transaction. That includes the inventory area, which MessageType never touches.
 */
using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Responsible for creating a single container-message.
    /// </summary>
    public class ContainerMessage
    {
        /// <summary>
        /// These are the type codes the per-area fields are compared with; a field holding anything
        /// else, such as an empty string, counts as neither error nor information.
        /// </summary>
        public const string typeError = "E";
        public const string typeInfo = "I";

        private ZMCT_S_CONT_MSG_SOAP messageData;

        // ExpiryDate (VFDAT) is not handled yet in R/3
        private String expiryDate = String.Empty;

        /// <summary>
        /// Create a ContainerMessage.
        /// </summary>
        /// <param name="messageData"></param>
        public ContainerMessage(ZMCT_S_CONT_MSG_SOAP messageData)
        {
            this.messageData = messageData;
        }

        /// <summary>
        /// Create a new ContainerMessage.
        /// </summary>
        public ContainerMessage()
        {
            // Every type field is set to an empty string so that the Equals calls in the
            // MessageType getter and in IsDisplayed have a string to call on. MSGTYPE_INVENTORY
            // needs its own line because the MessageType setter skips it.
            messageData = new ZMCT_S_CONT_MSG_SOAP();
            ContainerId = string.Empty;
            MessageNumber = string.Empty;
            MessageText = string.Empty;
            MessageType = string.Empty;
            messageData.MSGTYPE_INVENTORY = string.Empty;
        }

        /// <summary>
        /// Retrieve or set container-ID (ContainerException).
        /// </summary>
        public String ContainerId
        {
            set
            {
                messageData.CONTAINERID = value;
            }
            get
            {
                return messageData.CONTAINERID;
            }
        }

        /// <summary>
        /// Retrieve or set exception-number (ExceptionNumber).
        /// </summary>
        public String MessageNumber
        {
            set
            {
                messageData.MSGNO = value;
            }
            get
            {
                return messageData.MSGNO;
            }
        }

        /// <summary>
        /// Retrieve or set exception-text (ExceptionText).
        /// </summary>
        public String MessageText
        {
            set
            {
                messageData.MSGTEXT = value;
            }
            get
            {
                return messageData.MSGTEXT;
            }
        }

        /// <summary>
        /// Retrieve or set exception-type (ExceptionType).
        /// </summary>
        public String MessageType
        {
            // Writes the same type to five fields; MSGTYPE_INVENTORY is kept apart, as the
            // backend keeps it.
            set
            {
                messageData.MSGTYPE_MDM = value;
                messageData.MSGTYPE_FILLING = value;
                messageData.MSGTYPE_DELIVERY = value;
                messageData.MSGTYPE_SORTING = value;
                messageData.MSGTYPE_OTHERS = value;
            }
            get
            {
                // Any single error wins: with MSGTYPE_SORTING set to "E" and the other four set to
                // "I", the result is "E".
                if (messageData.MSGTYPE_MDM.Equals(typeError)
                    || messageData.MSGTYPE_FILLING.Equals(typeError)
                    || messageData.MSGTYPE_DELIVERY.Equals(typeError)
                    || messageData.MSGTYPE_SORTING.Equals(typeError)
                    || messageData.MSGTYPE_OTHERS.Equals(typeError))
                {
                    return typeError;
                }
                else
                {
                    // Also returned when every field is empty, as after the parameterless
                    // constructor, so the getter reports information for a message that has no
                    // type.
                    return typeInfo;
                }
            }
        }

        /// <summary>
        /// Retrieve or set expiry date.
        /// </summary>
        public String ExpiryDate
        {
            set
            {
                // Stored only in this object and never copied into messageData.
                expiryDate = value;
            }
            get
            {
                return expiryDate;
            }
        }

        /// <summary>
        /// Returns whether the area field chosen by the transaction exactly equals the given type.
        /// </summary>
        private bool IsDisplayed(Transactions transaction, string type)
        {
            switch (transaction)
            {
                case Transactions.MasterdataMaintenance:
                    return messageData.MSGTYPE_MDM.Equals(type);
                case Transactions.Filling:
                    return messageData.MSGTYPE_FILLING.Equals(type);
                case Transactions.OnlineDelivery:
                // All six delivery variants, online and offline, share the delivery field.
                case Transactions.OnlineDeliveryReturn:
                case Transactions.OnlineDeliveryClaim:
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                    return messageData.MSGTYPE_DELIVERY.Equals(type);
                case Transactions.Sorting:
                    return messageData.MSGTYPE_SORTING.Equals(type);
                case Transactions.StockTaking:
                    // This is the only area read here that the MessageType setter does not write,
                    // so stock-taking results depend on the value supplied at construction.
                    return messageData.MSGTYPE_INVENTORY.Equals(type);
                default:
                    // Every transaction not listed above falls back to the others field.
                    return messageData.MSGTYPE_OTHERS.Equals(type);
            }
        }

        public bool IsError(Transactions transaction)
        {
            return IsDisplayed(transaction, typeError);
        }

        public bool IsInformation(Transactions transaction)
        {
            return IsDisplayed(transaction, typeInfo);
        }
    }
}
