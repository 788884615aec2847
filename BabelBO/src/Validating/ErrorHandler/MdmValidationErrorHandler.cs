using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// Validation error handler for 'MDM' transaction.
    /// </summary>
    internal class MdmValidationErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Temporary barcode was scanned.
        /// This can be accepted, if the user opened and closed the barcode detail dialog, without saving any details. 
        /// In this case the barcode is already transfered to the SAP server.
        /// </summary>
        /// <param name="container">The scanned container.</param>
        /// <param name="message">The message.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="messages">Extra error messages.</param>
        /// <returns>HandleValidationErrorException</returns>
        protected override HandleValidationErrorException HandleTemporaryBarcodeScanned(IContainer container, string message, string caption, List<string> messages)
        {
            // The match ignores case under the current culture. The prefix comes from the user's
            // TEMP_BC_PREFIX parameter.
            if (container.Barcode.StartsWith(BabelSession.Instance.User.GetParameterValue("TEMP_BC_PREFIX"), StringComparison.CurrentCultureIgnoreCase))
            {
                // A barcode with the temporary prefix is accepted after the message is shown;
                // returning null lets the scan go on.
                BabelContext.Dialog.Show(message, caption);
                return null;
            }
            else
            {
                // Any other barcode in this state is rejected as incomplete client data.
                return ShowAndReturnException(message, caption, ValidatingError.IncompleteClientData);
            }
        }

        /// <summary>
        /// Container already picked validation handling
        /// </summary>
        /// <param name="container">The container to be checked.</param>
        /// <param name="message">The message to show.</param>
        /// <param name="caption">The caption to show.</param>
        /// <param name="messages">Extra error messages.</param>
        /// <returns>HandleValidationErrorException</returns>
        protected override HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            // Picking type "019" is accepted without any message; every other picking type gets
            // the base handling.
            if (container.CheckResult.PickingType.Equals("019"))
            {
                return null;
            }

            return base.HandleContainerPicked(container, message, caption, messages);
        }

        /// <summary>
        /// Scanned cylinder not registered in babel (offline)
        /// </summary>
        /// <param name="container">The container to check</param>
        /// <param name="message">The message to show</param>
        /// <param name="caption">The caption to show</param>
        /// <param name="messages">Extra error messages</param>
        /// <returns>HandleValidationErrorException</returns>
        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, System.Collections.Generic.List<string> messages)
        {
            // An offline container is accepted when a temporary container is held in the session
            // or the cylinder was mapped from an existing one.
            if(session.ScannedTemporaryContainer != null || (container is Cylinder && (container as Cylinder).IsMappedFromExistingCylinder))
            {
                // No error handling in case of temporary offline/online update was scanned.
                return null;
            }
            return base.HandleContainerOffline(container, message, caption, messages);
        }
        
        /// <summary>
        /// An expired test date never blocks in MDM. The message is shown only when the user may
        /// run the alert transaction and ALERT_EXPIRED_TEST_DATE is not empty.
        /// </summary>
        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
            {
                // This compares the parameter value with an empty string, so a null value would
                // throw here.
                if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(message, caption);

                }
            }
            return null;
        }
    }
}
