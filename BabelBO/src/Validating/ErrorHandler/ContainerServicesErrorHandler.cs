/*
 * Adjusts default validation error handling for container services. A temporary barcode only shows
 * a dialog when it carries the user's temporary prefix, message errors are shown, picking type
 * "019" skips the picked handling, and expired test dates are ignored. A null result hands back no
 * exception, while ShowAndReturnException shows the message and hands one back.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Validating.Validators;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    internal class ContainerServicesErrorHandler : DefaultValidationErrorHandler
    {
        #region Variables

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion Variables

        #region Override

        protected override HandleValidationErrorException	HandleTemporaryBarcodeScanned
        (IContainer container, string message, string caption, List<string> messages)
        {
            // The prefix comes from the user parameter TEMP_BC_PREFIX and is matched
            // case-insensitively, so a lower-case barcode still matches an upper-case prefix.
            if(container.Barcode.StartsWith(BabelSession.Instance.User.GetParameterValue("TEMP_BC_PREFIX"), StringComparison.CurrentCultureIgnoreCase))
            {
                BabelContext.Dialog.Show(message, caption);
                return null;
            }
            else
            {
                return ShowAndReturnException(
                    message,
                    caption,
                    ValidatingError.IncompleteClientData);
            }
        }

        protected override HandleValidationErrorException HandleContainerMessageError
        (IContainer container, string message, string caption, List<string> messages)
        {           
            BabelContext.Dialog.Show(
                message,
                caption);            

            return null;
        }

        protected override HandleValidationErrorException HandleContainerPicked
        (IContainer container, string message, string caption, List<string> messages)
        {
            // Only picking type "019" returns nothing; every other type keeps the base handling.
            if (container.CheckResult.PickingType.Equals("019"))
            {
                return null;
            }
            else
            {
                return base.HandleContainerPicked(container, message, caption, messages);
            }        
        }

		/// <summary>
		/// Expired test dates raise neither a dialog nor an exception here.
		/// </summary>
		protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}

		#endregion Override
    }
}
