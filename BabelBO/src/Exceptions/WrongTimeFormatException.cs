using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Exception without a message or inner exception; only its type carries meaning.
    /// </summary>
    public class WrongTimeFormatException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WrongTimeFormatException"/> class.
        /// </summary>
        public WrongTimeFormatException()
            : base()
        {
        }        
    }
}
