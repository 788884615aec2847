/*
 * Exception that carries an ice bin and an untracked item to its handler; it sets no message, so
 * handlers read both through the read-only properties.
 */
using System;
using Vallalor.Babel.Util;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class IcebinScanned4PoException : Exception
    {
        private IceBin icebin;
        private IUntracked untracked;
        

        public IcebinScanned4PoException(IceBin icebin, IUntracked untracked)
        {
            this.icebin = icebin;
            this.untracked = untracked;
        }

        public IceBin Icebin
        {
            get { return icebin; }
        }

        public IUntracked Untracked
        {
            get { return untracked; }
        }
    }
}
