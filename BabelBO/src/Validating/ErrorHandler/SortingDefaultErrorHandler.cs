/*
 * Relaxes the default handling during sorting. Best-before, minimum shelf-life and
 * ownership-mismatch errors never block or show anything. Expired test dates are only announced,
 * never blocking, for some movement types of the scanned deliverable. All other errors use the
 * base handlers.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.ErrorHandler
{
	public class SortingDefaultErrorHandler : DefaultValidationErrorHandler
	{
		/// <summary>
		/// Separate from the base class's private session field; both read BabelSession.Instance.
		/// </summary>
		private BabelSession session = BabelSession.Instance;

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

		protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
		{
            // Same credential gate as the base handler, checked before the deliverable type.
            IDeliverable deliverable = session.ScannedDeliverable;
            if (!session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
                return null;

            //Suppress messages in some cases
            if ((deliverable is ChangeStoreLocMovement) /* ST-S019 */
                    || (deliverable is ScrapMovement)   /* ST-S191 */
                    || ((deliverable is ProductRededicationMovement) /* ST-S193 */
                                && "0002".Equals(container.StorageLoc) && container.IsEmpty)
                    || (deliverable is OutOfBlockedStockMovement)  /* ST-S036 */
                    || (deliverable is ToBlockedStockMovement)) /* ST-S035 */
            {
                // For the listed movements the result is always null. A dialog appears only for
                // movements that are neither a rededication nor a store-location change to 0002,
                // and only when ALERT_EXPIRED_TEST_DATE is non-empty.
                if (!(deliverable is ChangeStoreLocMovement) || !((deliverable as ChangeStoreLocMovement).To.Equals("0002")))
                    if (!(deliverable is ProductRededicationMovement))
                        if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty) && session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
                        {
                            BabelContext.Dialog.Show(message, caption);
                        }
                return null;
            }

            // Any other deliverable falls back to the base block, inform-only or silent handling.
            return base.HandleExpiredTestDate(container, message, caption, messages);
		}
	}
}
