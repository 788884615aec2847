#region Using Directives

using System;

#endregion

namespace Vallalor.Babel.Exceptions {

    /// <summary>
    /// Allgemeine Exception die auftritt wenn sich der Benutzer einen Plant betritt, in dem er nicht angemeldet sein kann.
    /// </summary>
    internal class InvalidUserPlantException : Exception {

        /// <summary>
        /// Erstellt eine neue InvalidUserPlantException
        /// </summary>
        public InvalidUserPlantException() {
        }
        
    }
}
