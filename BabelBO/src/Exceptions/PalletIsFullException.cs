/*
 * Parameterless exception type adding no message or data to Exception.
 */
using System;

namespace Vallalor.Babel.Exceptions {
    class PalletIsFullException : Exception {
        public PalletIsFullException() {
        }
    }
}
