/*
 * Extends the default validation error handler without overriding it, holding the session and
 * resource manager as fields.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    internal class LimsErrorHandler : DefaultValidationErrorHandler
    {
        /// <summary>
        /// Both fields are read once, when each handler instance is constructed.
        /// </summary>
        BabelSession session = BabelSession.Instance;
        IBabelResourceManager manager = BabelContext.BabelResourceManager;
    }
}
