/*
 * Turns validation errors found during an inventory scan into entries on the inventory's
 * configured error object instead of blocking the scan, with user parameters choosing which checks
 * apply. Handle runs first: on its first call in the process it builds the static list of errors
 * to check from the current user's parameters, then takes the scanned inventory's configured error
 * and passes control to the base handler. The overrides below record one error code each on that
 * shared object and return null. A few overrides show a dialog, and the rest let the error pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Utility.Database;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
	/// <summary>
	/// Errors handler for Inventory.
    /// </summary>
	public class InventoryErrorHandler : DefaultValidationErrorHandler
	{
		#region Data Members

        /// <summary>
        /// Session
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Custom IE errors to be validated during the movement
        /// </summary>
        private static ValidatingError[] errors = new ValidatingError[] { };
        
		#endregion Data Members

        #region Properties
        /// <summary>
        /// InventoryError object
        /// </summary>
        private InventoryError inventoryError;
        /// <summary>
        /// Read-only view of the error object that the overrides fill; it stays null until Handle
        /// has run once.
        /// </summary>
        public InventoryError InventoryError
        {
            get { return this.inventoryError; }
        }
        
		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Executes the IValidationErrorHandler.Handle method. It configures the errors
		/// to be validated on first use and takes the configured inventory error.
		/// </summary>
		/// <param name="container">The container</param>
		/// <param name="errorTable">The errors found during validation</param>
		public override void Handle(IContainer container, Hashtable errorTable)
		{
            // The list is static and an empty array means not configured yet, so it is built once
            // from the parameters of whichever user triggers the first call and is then reused on
            // later calls.
            if (errors.Length == 0)
			{
				ConfigureErrors();
			}

            // The scanned deliverable must be an Inventory; for any other type the as-cast yields
            // null and this call throws. The error object is taken here, before the hand-off to
            // base.Handle, because the overrides below write to it.
            inventoryError = (session.ScannedDeliverable as Inventory).GetCofiguredError();

            base.Handle(container, errorTable);
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Handles wrong company code errors
		/// </summary>
		/// <param name="container">The container</param>
		protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container, 
			string message, string caption, List<string> messages)
		{
            // When the parameter is off, a company code mismatch is not reported; the container
            // takes the user's company code, the change is saved through the session and nothing
            // is recorded.
            if (!session.User.ParameterActive("INVENTORY_ERR_COMPANY_CODE"))
			{
                container.CompanyCode = session.User.CompanyCode;
                // The corrected company code is persisted here so that the session's copy of the
                // container matches the reassigned value.
                session.UpdateContainer(container);
				return null;
			}
            // sets the custom IE error
            inventoryError.AddError(InventoryErrorType.CODE.CompanyCode);
			// Returning null in both branches means a wrong company code never stops the scan;
			// with the parameter on it only shows up as a CompanyCode entry on the inventory
			// error.
			return null;
		}

		/// <summary>
		/// Handles wrong container state errors
		/// </summary>
		/// <param name="container">The container</param>
		protected override HandleValidationErrorException HandleWrongContainerState(IContainer container, 
			string message, string caption, List<string> messages)
		{
            // sets the custom IE error
            inventoryError.AddError(InventoryErrorType.CODE.ContainerState);
            
            // Like the other recording overrides, returning null lets the movement continue and
            // leaves the error only on inventoryError.
            return null;
		}

		/// <summary>
		/// Handles container offline errors
		/// </summary>
		/// <param name="container">The container</param>
		protected override HandleValidationErrorException HandleContainerOffline(IContainer container, 
			string message, string caption, List<string> messages)
		{
            // sets the custom IE error
            inventoryError.AddError(InventoryErrorType.CODE.Offline);
			return null;
		}

		/// <summary>
		/// Handles wrong plant errors
		/// </summary>
		/// <param name="container">The container</param>
		protected override HandleValidationErrorException HandleWrongPlant(IContainer container, 
			string message, string caption, List<string> messages)
		{
            // sets the custom IE error
            inventoryError.AddError(InventoryErrorType.CODE.Plant);
			return null;
		}

		/// <summary>
		/// Handles wrong stock type errors
		/// </summary>
		/// <param name="container">The container</param>
		protected override HandleValidationErrorException HandleWrongStockType(IContainer container, 
			string message, string caption, List<string> messages)
		{
            // sets the custom IE error
            inventoryError.AddError(InventoryErrorType.CODE.StockType);
            return null;
		}

		/// <summary>
		/// Handles wrong storage location errors
		/// </summary>
		/// <param name="container">The container</param>
		protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container, 
			string message, string caption, List<string> messages)
		{
            // sets the custom IE error
            inventoryError.AddError(InventoryErrorType.CODE.StorageLoc);
            return null;
		}
		#endregion Protected Methods

        #region private mehtods

        /// <summary>
        /// Configures the errors to be validated when performing the movement. Valid errors:
        ///     UnexpectedError
        ///     ContainerPicked
        ///     NoValidFullMaterial
        ///     NoValidEmptyMaterial
        ///     NoValidContentMaterial
        ///     MissingAufnr
        ///     BundledCylinderScanned
        ///     NoValidCustomerNumber
        ///     IncompleteClientData
        ///     IncompleteServerData
        ///     WrongCompanyCode
        ///     WrongContainerState
        ///     ContainerOffline
        ///     WrongPlant
        ///     WrongStockType
        ///     WrongStorageLocation
        /// </summary>
        private void ConfigureErrors()
        {
            // Collects the errors the inventory checks. The ten added first, plus
            // WrongCompanyCode, are always present, so the list holds at least eleven entries and
            // at most sixteen when all five parameters are on.
            List<ValidatingError> errorList = new List<ValidatingError>();
            errorList.Add(ValidatingError.UnexpectedError);
            errorList.Add(ValidatingError.ContainerPicked);
            errorList.Add(ValidatingError.BundledCylinderScanned);
            errorList.Add(ValidatingError.IncompleteServerData);
            errorList.Add(ValidatingError.MissingAufnr);
            errorList.Add(ValidatingError.NoValidContentMaterial);
            errorList.Add(ValidatingError.NoValidCustomerNumber);
            errorList.Add(ValidatingError.NoValidEmptyMaterial);
            errorList.Add(ValidatingError.NoValidFullMaterial);
            errorList.Add(ValidatingError.IncompleteClientData);
            // company code is a mandatory error
            errorList.Add(ValidatingError.WrongCompanyCode);
            // depending on the parameter
            if (session.User.ParameterActive("INVENTORY_ERR_CONTAINER_STATE"))
            {
                errorList.Add(ValidatingError.WrongContainerState);
            }
            if (session.User.ParameterActive("INVENTORY_ERR_OFFLINE"))
            {
                errorList.Add(ValidatingError.ContainerOffline);
            }
            if (session.User.ParameterActive("INVENTORY_ERR_PLANT"))
            {
                errorList.Add(ValidatingError.WrongPlant);
            }
            if (session.User.ParameterActive("INVENTORY_ERR_STOCK_TYPE"))
            {
                errorList.Add(ValidatingError.WrongStockType);
            }
            if (session.User.ParameterActive("INVENTORY_ERR_STORAGE_LOC"))
            {
                errorList.Add(ValidatingError.WrongStorageLocation);
            }

            // Replacing the empty static array makes later Handle calls skip configuration, so
            // parameter changes made after that point do not change the list.
            errors = errorList.ToArray();

        }

        #endregion
        

        protected override HandleValidationErrorException HandleContainerPicked(IContainer container,
                                                                                string message,
                                                                                string caption,
                                                                                List<string> messages)
        {
            // Only picking type "010" is examined; for any other picking type the picked container
            // is accepted and null is returned.
            if (container.CheckResult.PickingType.Equals("010"))
            {
                if (session.ScannedDeliverable is Inventory)
                {
                    // With the alert parameter on, the search is skipped and the picked error is
                    // always shown; with it off, a container that belongs to the active inventory
                    // is let through.
                    if (!session.User.ParameterActive("ALERT_INV_CONTAINER_PICKED"))
                    {
                        // we must validate if the active inventory contains the container
                        try
                        {
                            string physInventory = container.CheckResult.DeliveryNumber;
                            string pipoNumber = container.CheckResult.ItemNumber;

                            // A container matches when its check result's delivery number equals
                            // an item's PhysInventory and its item number equals that item's
                            // ItemNumber. For example, a container with delivery "A" and item "1"
                            // passes only if some item has PhysInventory "A" and ItemNumber "1".
                            foreach (InventoryItem item in (session.ScannedDeliverable as Inventory).Items)
                            {
                                if (item.PhysInventory.Equals(physInventory) 
                                    && item.ItemNumber.Equals(pipoNumber))
                                {
                                    return null;
                                }
                            }
                        }
                        catch
                        {
                            //do not manage error here.
                        }
                    }                    
                }

                // This is reached when nothing matches, when the alert parameter is on, when the
                // deliverable is not an Inventory, or when the search throws, because the catch
                // swallows the exception and control falls through to here.
                return ShowAndReturnException(message, caption, ValidatingError.ContainerPicked);
            }

            return null;
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container,
                                                                                string message,
                                                                                string caption,
                                                                                List<string> messages)
        {
            // The dialog needs both the parameter and a valid AlertExpiredTestDate transaction for
            // the user. Either way null is returned, so an expired test date only warns and never
            // blocks.
            if (session.User.ParameterActive("INVENTORY_ERR_TEST_DATE"))
            {
                if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
                {
                    BabelContext.Dialog.Show(message, caption);                    
                }
            }

            return null;
        }

        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container,
                                                                                       string message,
                                                                                       string caption,
                                                                                       List<string> messages)
        {
            if (session.User.ParameterActive("INVENTORY_ERR_BEST_BEFORE_DATE"))
            {
                // This is a warning only; the parameter decides whether the message is shown, and
                // the return value is null either way.
                BabelContext.Dialog.Show(message, caption);                
            }

            return null;
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container,
                                                                                              string message,
                                                                                              string caption,
                                                                                              List<string> messages)
        {
            // Returning null with no dialog silences the remaining-shelf-life error during
            // inventory.
            return null;
        }

        protected override HandleValidationErrorException HandleOwnershipMismatch(IContainer container,
                                                                                   string message,
                                                                                   string caption,
                                                                                   List<string> messages)
        {
            // Ownership mismatches are likewise let through silently during inventory.
            return null;
        }
    }
}
