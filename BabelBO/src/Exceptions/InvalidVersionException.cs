/*
 * Exception type carrying no message or data beyond the base Exception.
 */
using System;

namespace Vallalor.Babel.Exceptions {
    public class InvalidVersionException:Exception{
        public InvalidVersionException() {
        }
    }
}
