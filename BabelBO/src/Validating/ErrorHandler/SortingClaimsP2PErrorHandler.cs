/*
 * Extends the empties sorting handler for claims P2P movements by checking that a scanned
 * container's plant matches the plant of the scanned movement.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// ErrorHandler für Sortierplatz bei der Retourenabwicklung.
    /// </summary>
    internal class SortingClaimsP2PErrorHandler : SortingAreaEmptiesErrorHandler
    {
		private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #region Override

        protected override HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages)
        {
			// The scanned deliverable must be a ClaimsP2PMovement; otherwise the cast gives null
			// and reading Plant throws.
			ClaimsP2PMovement docRef = BabelSession.Instance.ScannedDeliverable as ClaimsP2PMovement;

			if (!docRef.Plant.Equals(container.Plant))
			{
				// The message names the container's plant, not the expected one.
				return ShowAndReturnException(string.Format(manager.GetString("ERROR_WRONG_PLANT"), container.Plant), caption, ValidatingError.WrongPlant);
			}
			else
			{
				return null;
			}
		}

        #endregion Override
    }
}
