/*
 * Exception type carrying no message or data beyond the base Exception.
 */
using System;

namespace Vallalor.Babel.Exceptions {
    class InvalidStorageLocationDeterminator: Exception {
        public InvalidStorageLocationDeterminator() {
        }
    }
}
