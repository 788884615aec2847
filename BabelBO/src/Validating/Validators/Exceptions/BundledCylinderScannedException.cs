/*
 * Exception type with no message or extra state, distinguished from others only by its type.
 */
using System;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class BundledCylinderScannedException : Exception
    {
        public BundledCylinderScannedException() : base()
        {}
    }
}
