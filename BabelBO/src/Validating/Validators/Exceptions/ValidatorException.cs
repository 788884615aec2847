/*
 * Exception that passes only the given message to the base Exception.
 */
using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions {
    public class ValidatorException:Exception {
        public ValidatorException(String message) : base(message) { }
    }
}
