/*
 * Relaxes default validation for the sorting area: expired best-before dates, short remaining
 * shelf life and ownership mismatches give no exception and no dialog, an expired test date at
 * most shows a dialog, and an offline container raises an error only for lock type "02". The
 * session field supplies the current user's rights and parameters.
 */
using System.Collections.Generic;

using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    public class SortingAreaErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        #region Override

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            // Both conditions must hold: the user may run the AlertExpiredTestDate transaction and
            // ALERT_EXPIRED_TEST_DATE is not empty; either way no exception comes back.
            if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate)
                && !session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty))
            {
                BabelContext.Dialog.Show(message, caption);
            }
            return null;
        }

        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleOwnershipMismatch(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
        {
            // Any other lock type lets the offline container through with no message.
            if (container.LockType.Equals("02"))
            {
                return ShowAndReturnException(message, caption, ValidatingError.ContainerOffline);
            }

            return null;
        }

        #endregion Override
    }
}
