/*
 * Handles sorting-area validation for empties: it keeps the sorting area handler's behaviour but
 * returns null, with no dialog, for a missing batch number and for HandleMissingAufnr, so neither
 * yields an exception.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// ErrorHandler für Sortierplatz bei der Retourenabwicklung.
    /// </summary>
    public class SortingAreaEmptiesErrorHandler : SortingAreaErrorHandler
    {
        #region Override

        protected override HandleValidationErrorException HandleMissingBatchNumber(
            IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleMissingAufnr(
            IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        #endregion Override
    }
}
