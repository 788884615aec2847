/*
 * Lets a storage-location mismatch pass during a storage-location-to-storage-location sorting
 * movement when the container already sits in the movement's source location. Every other case,
 * and every other error, goes through SortingDefaultErrorHandler.
 */
using System.Collections.Generic;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
	/// Implements errors for the sorting movement between storage locations
	/// </summary>
    public class SortingSt2StValidationErrorHandler : SortingDefaultErrorHandler
    {
        #region Attributes

        /// <summary>
        /// Babel Session object
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        #endregion Attributes

        #region Constructor

        /// <summary>
        /// Instantiates the object
        /// </summary>
        public SortingSt2StValidationErrorHandler()
        {
            
        }

        #endregion

        #region implementation - protected

        protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container,
                                                                                      string message,
                                                                                      string caption,
                                                                                      List<string> messages)
        {
            // The check applies only while the scanned deliverable is a ChangeStoreLocMovement;
            // for any other deliverable the base handler decides.
            if (session.ScannedDeliverable is ChangeStoreLocMovement)
            {
                // A container whose storage location equals the movement's From location is where
                // this move expects it, so the mismatch is ignored. For example, with From "S1", a
                // container in "S1" passes and one in "S2" goes to the base handler.
                if ((session.ScannedDeliverable as ChangeStoreLocMovement).From.Equals(container.StorageLoc))
                {
                    return null;
                }
            }

            return base.HandleWrongStorageLocation(container, message, caption, messages);
        }
        #endregion implementation - protected
    }
}
