/*
 * Changes unexpected-error handling: extra messages are appended to the main message after blank
 * lines and shown in one dialog, nothing is shown when there are none, and null is always
 * returned.
 */
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    public class MdmSearchErrorHandler : DefaultValidationErrorHandler
    {
        protected override HandleValidationErrorException HandleUnexpectedError(IContainer container, string message, string caption, List<string> messages) 
        {
            if (messages.Count > 0) {
                foreach (string current in messages) {
                    // For message "A" and messages "B" and "C" the dialog text becomes
                    // "A\n\nB\n\nC".
                    message += "\n\n" + current;
                }
                BabelContext.Dialog.Show(message, caption);
            }
            return null;
        }
    }
}
