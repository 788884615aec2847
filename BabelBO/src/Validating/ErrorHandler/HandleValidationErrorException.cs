/*
 * Exception that carries a validation error and a dialog result up to the code that handles it.
 * The four constructors differ only in whether they set an exception message and a dialog result.
 */
using System;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    public class HandleValidationErrorException : Exception
    {
        private ValidatingError error;
        public ValidatingError Error { get { return error; } }

        public BabelDialogResult DialogResult
        {
            get { return dialogResult; }
        }

        private BabelDialogResult dialogResult;

        /// <summary>
        /// Shared by every constructor, so both fields are always set, whichever overload is used.
        /// </summary>
        private void init(ValidatingError error, BabelDialogResult result)
        {
            this.error = error;
            this.dialogResult = result;
        }

        public HandleValidationErrorException(ValidatingError error)
        {
            // With no result given, DialogResult is BabelDialogResult.None; without a message, the
            // base Exception supplies its default message.
            init(error, BabelDialogResult.None);
        }

        public HandleValidationErrorException(ValidatingError error, BabelDialogResult result)
        {
            init(error, result);
        }

        public HandleValidationErrorException(ValidatingError error, string message)
            : base(message)
        {
            init(error, BabelDialogResult.None);
        }

        public HandleValidationErrorException(ValidatingError error, string message, BabelDialogResult result)
            : base(message)
        {
            init(error, result);
        }
    }
}
