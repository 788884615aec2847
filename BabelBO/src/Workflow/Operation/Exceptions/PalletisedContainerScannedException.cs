/*
 * An exception that carries a PalletDialogResult with the usual message and inner exception, so a
 * handler can read which pallet dialog outcome applies. All three constructors set it, and Result
 * can also be changed later.
 */
using System;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class PalletisedContainerScannedException : Exception
    {
        private PalletDialogResult result;

        public PalletDialogResult Result
        {
            get { return result; }
            set { result = value; }
        }

        public PalletisedContainerScannedException(PalletDialogResult result)
        {
            this.result = result;
        }

        public PalletisedContainerScannedException(PalletDialogResult result, string message)
            : base(message)
        {
            this.result = result;
        }

		public PalletisedContainerScannedException(PalletDialogResult result, string message, Exception inner)
            : base(message, inner)
        {
            this.result = result;
        }
    }
}
