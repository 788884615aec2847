using Vallalor.Babel.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Printing.Layout
{
    public class CpclPrintLayoutSk : CpclPrintLayoutFr
    {
        #region ConstructionDestruction

        /// <summary>
        /// Tabs shifted for quantity columns; units are printed and the summary content is not.
        /// </summary>
        public CpclPrintLayoutSk()
            : base()
        {
            tabQuantity = 52; // (50+120(?))          
            tabQuantityEnd = 56;  // (50+120(?))
            printUnits = true;
            printSummaryContent = false;
        }

        #endregion // ConstructionDestruction

        /// <summary>
        /// Plant address is always shown and user info never, whatever the caller asks.
        /// </summary>
        protected override void AddHeader(bool plantAddress, bool userInfo)
        {
            base.AddHeader(true, false); // Show Plant address but not user
        }

        /// <summary>
        /// Summaries always include the ADR information for empties.
        /// </summary>
        protected override void AddSummaries(bool adrInfo4Empties)
        {
            // "This information is also displayed for the key account ts empties."
            base.AddSummaries(true);
        }

        /// <summary>
        /// Footer and user signature are always on and the last-page footer always off; only the
        /// customer flag is passed through.
        /// </summary>
        protected override void AddSignature(bool customer, bool footer, bool footerLast, bool userSignature)
        {
            // "User id is displayed after message without 'user signature'."
            base.AddSignature(customer, true, false, true);
        }
    }
}
