/*
 * Overrides two handlers of MdmValidationErrorHandler so that an offline container and an
 * ownership mismatch both yield null rather than an exception.
 */
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    class Mdm4POValidationErrorHandler : MdmValidationErrorHandler
    {
        /// <summary>
        /// All parameters are ignored, so the result is the same for every container and message.
        /// </summary>
        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, 
            string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleOwnershipMismatch(IContainer container, 
            string message, string caption, List<string> messages)
        {
            return null;
        }
    }
}
