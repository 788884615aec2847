using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// Validation error handler for 'MDM' transaction (Bundle Maintenance).
    /// </summary>
    internal class MdmBundleMaintenanceErrorHandler : MdmValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Called when the wrong company code is detected.
        /// </summary>
        /// <param name="container">the container to check</param>
        /// <param name="message">the message to show</param>
        /// <param name="caption">the caption to show</param>
        /// <param name="messages">Extra error messages.</param>
        /// <returns>HandleValidationErrorException</returns>
        protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container, string message, string caption, List<string> messages)
        {
            // When UPDATE_CYL_ON_BUNDLE_MAINT is active, a wrong company code is accepted so the
            // cylinder can be updated during bundle maintenance.
            if (session.User.ParameterActive("UPDATE_CYL_ON_BUNDLE_MAINT"))
            {
                return null;
            }
            else return base.HandleWrongCompanyCode(container, message, caption, messages);
        }

        /// <summary>
        /// Called when the wrong plant is detected.
        /// </summary>
        /// <param name="container">the container to check</param> 
        /// <param name="message">the message to show</param>
        /// <param name="caption">the caption to show</param>
        /// <param name="messages">Extra error messages.</param>
        /// <returns>HandleValidationErrorException</returns>
        protected override HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages)
        {
            // The same parameter as for the company code also lets a wrong plant through.
            if (session.User.ParameterActive("UPDATE_CYL_ON_BUNDLE_MAINT"))
            {
                return null;
            }
            else return base.HandleWrongPlant(container, message, caption, messages);
        }
    }
}
