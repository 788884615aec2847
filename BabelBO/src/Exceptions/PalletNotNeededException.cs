/*
 * Exception type carrying no message or data beyond the base Exception.
 */
using System;

namespace Vallalor.Babel.Exceptions {
    public class PalletNotNeededException : Exception {
        public PalletNotNeededException() {
        }
    }
}
