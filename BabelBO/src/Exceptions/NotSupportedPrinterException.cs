/*
 * Exception whose message joins both arguments as "message - Language: type".
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class NotSupportedPrinterException : Exception
    {
        public NotSupportedPrinterException(string message, string type )
            :base(message + " - Language: " + type)
        {}
    }
}
