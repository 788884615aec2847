using System;

namespace Vallalor.Babel.Exceptions {
    /// <summary>
    /// Thrown if a Date do not match the format date format
    /// </summary>
    public class WrongDateFormatException : Exception {
        /// <summary>
        /// Holds the incorrect date
        /// </summary>
        private string date;

        /// <summary>
        /// Sets the incorrect date
        /// </summary>
        public WrongDateFormatException(string date) {
            // The rejected date text is kept so callers can report it.
            this.date = date;
        }

        /// <summary>
        /// Gets the incorrect date
        /// </summary>
        public string Date {
            get { return date; }
        }
    }
}
