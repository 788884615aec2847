/*
 * Signals a failed barcode change and carries no message or data.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class BarcodeChangeFailedException : Exception
    {
        public BarcodeChangeFailedException() : base()
        {}
    }
}
