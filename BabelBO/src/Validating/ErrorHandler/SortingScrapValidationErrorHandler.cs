using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// Validation error handler for sorting scrap transaction
    /// </summary>
    public class SortingScrapValidationErrorHandler : SortingDefaultErrorHandler
    {
        /// <summary>
        /// Instance of BabelSession
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Called when the wrong stock type is detected.
        /// This deliverable has already been picked. Give precedence to the alert.
        /// Where a scrap movement is ongoing and a type 1 or 2 container is scanned BABEL returns a message about the stock type not matching.
        /// This change allows a standard scrap movement to be performed for picked containers (this version will allow type 1 and 2 containers to be sorted) and new containers will
        /// continue to be rejected (mixed movements are rejected and that SHOULD be retained).
        /// </summary>
        /// <param name="container">the container to check</param> 
        /// <param name="message">the message to show</param>
        /// <param name="caption">the caption to show</param>
        /// <param name="messages">Extra error messages</param>
        /// <returns>HandleValidationErrorException</returns>
        protected override HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
        {
            // Only a scrap movement gets special handling; any other deliverable, or none, falls
            // through to the default handling at the end.
            var scrapMovement = session.ScannedDeliverable as ScrapMovement;
            if (scrapMovement != null)
            {
                // Check if current movement is a 'all cyl' movement and the current container type is wrong (ie 1 or 2 - tmACTA)
                if ((container.StockType.Equals("1") || container.StockType.Equals("2")) && !scrapMovement.AllowAllContainers)
                {
                    // Check if any containers have been loaded for this movement by Full, CS, IS Batch
                    foreach (AItem item in scrapMovement.Items)
                    {
                        // Once any item has picked containers the movement's stock type is fixed,
                        // so the mismatch is reported as usual instead of rebuilding the movement.
                        if (item.PickedContainerCount > 0)
                        {
                            return base.HandleWrongStockType(container, message, caption, messages);
                        }
                    }
                    // If batch and analysing allow scrapping whilst batch recording is switched on
                    if (container.StockType.Equals("2") && session.User.ParameterActive("ANALYSIS_ENTER_VALUES") && container.FullProduct.IsBatchManaged)
                    {
                        // A type 2 batch-managed product with analysis value entry active keeps
                        // the usual error, so the movement is not switched to stock type 2.
                        return base.HandleWrongStockType(container, message, caption, messages);
                    }
                    // No containers scanned against this movement so re-create with correct stock type
                    session.ScannedDeliverable = new ScrapMovement(scrapMovement.Number, container.StockType, false);
                    // Returning null means no error is raised; the movement is replaced with one
                    // using the scanned container's stock type and the same number.
                    return null;
                }
            }
            // Stock types other than 1 and 2, or a movement that allows all containers, always get
            // the base handling.
            return base.HandleWrongStockType(container, message, caption, messages);
        }
    }
}
