/*
 * Validation error handling for online delivery returns that relaxes the default handler. Offline
 * containers, wrong plant, expired best-before date and short remaining shelf life return null
 * without any message. An expired test date shows a dialog only for users with the matching
 * transaction and parameter, and container message errors always show one. A missing Aufnr is
 * ignored only for GM deliveries.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Validating.ErrorHandler {
    class OnlineDeliveryReturnsErrorHandler :DefaultValidationErrorHandler {
        private BabelSession session = BabelSession.Instance;

        override protected HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages) {
            return null;
        }
        override protected HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages) {
            // The dialog needs both the AlertExpiredTestDate transaction and a non-empty
            // ALERT_EXPIRED_TEST_DATE parameter; in every case null is returned.
            if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.AlertExpiredTestDate)){
                if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty)){
                    BabelAppContext.BabelContext.Dialog.Show(message, caption);
                }
            }
            return null;
        }
        override protected HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages) {
            return null;
        }
        override protected HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages) {
            return null;
        }
        override protected HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages) {
            return null;
        }
        override protected HandleValidationErrorException HandleContainerMessageError(IContainer container, string message, string caption, List<string> messages) {
			BabelAppContext.BabelContext.Dialog.Show(message, caption);
			return null;
        }

        override protected HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages){
           // Needs a selected delivery; non-GM deliveries fall back to the default handling.
           if(session.SelectedDelivery.IsGmDelivery){
                return null;
           }
           return base.HandleMissingAufnr(container, message, caption, messages);
        }
    }
}
