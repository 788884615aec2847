/*
 * Gives the validator the error handler for an object and transaction by delegating to
 * Configuration.GetHandler, which picks the most specific configured handler. Because the
 * constructor is private, the static Instance is the only object ever built, and building it calls
 * InitConfiguration on the application config.
 */
using System;
using System.Collections;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating
{
    /// <summary>
    /// Requested by the Validator to determine the correct ErrorHandler for a specific instruction.
    /// </summary>
    public class ErrorHandlerFactory
    {
        private const String defaultKey = "default";
        private Hashtable handler = new Hashtable();
        private ErrorHandlerFactory()
        {
            BabelContext.BabelConfig.InitConfiguration();
        }

        private object getKey(Type type, Transactions transactions)
        {
            return type.ToString() + "#" + transactions.ToString();
        }

        public static ErrorHandler.IValidationErrorHandler GetHandler(object obj, Transactions transaction)
        {
            return Configuration.GetHandler(obj, transaction);
        }

        private static readonly ErrorHandlerFactory Instance = new ErrorHandlerFactory();
    }
}
