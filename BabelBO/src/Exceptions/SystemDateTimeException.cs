using System;

namespace Vallalor.Babel.Exceptions
{
    /// <summary>
    /// Exception to identify the wrong date/time on the pause mobile 
    /// </summary>
    public class SystemDateTimeException : System.Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="date">Date</param>
        public SystemDateTimeException(DateTime date)
        {
            // The date that was found to be wrong is kept here for the handler.
            this.Date = date;
        }

        /// <summary>
        /// Date property
        /// </summary>
        public DateTime Date{get; private set;}
    }
}
