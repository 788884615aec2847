/*
 * Adjusts the default validation error handling for container scans during filling. Each override
 * returns null so that the error yields no HandleValidationErrorException, shows a message, or
 * defers to the base handler. The decisions depend on the session's fill batch, the user's granted
 * transactions and user parameters. CollectErrors may repair a container's material mapping before
 * the error list is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    class FillingErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container, string message, string caption, List<string> messages)
        {
            // With automatic cross-border movement, the company code is corrected to the fill
            // batch's storage location without asking.
            if (session.FillBatch.AutoCrossBorderMovement)
            {
                return CorrectContainerCompanyCode(container, session.FillBatch.StorageLocation.Number);
            }

            if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
            {
                // When ALERT_COMPANYCODE is inactive the answer counts as Yes, so users allowed
                // cross-border movement get the correction silently. A No returns the error
                // without a further message.
                BabelDialogResult result = session.User.ParameterActive("ALERT_COMPANYCODE") ? BabelContext.Dialog.Show(String.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode), String.Empty, BabelMessageBoxButtons.YesNo) : BabelDialogResult.Yes;

                switch (result)
                {
                    case BabelDialogResult.Yes:
                        return CorrectContainerCompanyCode(container, session.FillBatch.StorageLocation.Number);
                    default:
                        return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
                }
            }
            // Users lacking the cross-border transaction see the company code in the error text,
            // and the error is returned.
            return ShowAndReturnException(String.Format(manager.GetString("ERROR_CBM_NOT_ALLOWED"), container.CompanyCode), caption, ValidatingError.WrongCompanyCode);
        }

        /// <summary>
        /// No exception is produced for a missing batch number during filling.
        /// </summary>
        protected override HandleValidationErrorException HandleMissingBatchNumber(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            if (!session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
                return null;

            // An error is returned here only when test-date correction during filling is active
            // and ALERT_EXPIRED_TEST_DATE holds any value; otherwise the base rule decides.
            if (session.User.ParameterActive("FILLING_CORRECT_TEST_DATE") && !session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(String.Empty))
                return ShowAndReturnException(message, caption, ValidatingError.ExpiredTestDate);

            return base.HandleExpiredTestDate(container, message, caption, messages);
        }

        protected override List<string> CollectErrors(Hashtable errorTable, ValidatingError error, IContainer container)
        {
            // All seven conditions must hold: the container has no materials and no id, the batch
            // is not configurable, the scanned container type matches the batch's required type,
            // the user may maintain master data, and the batch names a product.
            if (container.MatNrEmpty.Equals(String.Empty) && container.MatNrFull.Equals(String.Empty) && container.ContainerId.Equals(String.Empty) && !session.FillBatch.IsConfigurable && session.ScannedContainer.TypeOfContainer.Equals(session.FillBatch.RequiredContainerType) && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance) && session.FillBatch.IsProductSpecified)
            {
                // Maps the batch's product onto the container and saves it. The two material
                // errors are dropped only when the update succeeds, so the base collection no
                // longer reports them; Hashtable.Remove does nothing for an absent key.
                ProductUtil.Instance.FindProductMapping(session.FillBatch.Product.ProductNumber, container);
                if (session.UpdateContainer(container))
                {
                    errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
                    errorTable.Remove(ValidatingError.NoValidFullMaterial);
                }
            }
            return base.CollectErrors(errorTable, error, container);
        }

        protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, List<string> messages)
        {
            // Only storage location 0002 and the configured RETEST_QA_STLOC reach the base
            // wrong-location handling. Any other location returns null; for example, a container
            // at "0005" with RETEST_QA_STLOC empty.
            if ("0002".Equals(container.StorageLoc))
            {
                return base.HandleWrongStorageLocation(container, message, caption, messages);
            }

            string retestQALocation = session.User.GetParameterValue("RETEST_QA_STLOC");
            if (!retestQALocation.Equals(String.Empty) && retestQALocation.Equals(container.StorageLoc))
            {
                return base.HandleWrongStorageLocation(container, message, caption, messages);
            }
            return null;
        }

        protected override HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
        {
            // For a full container the message is shown as information only and no exception is
            // returned; empty containers follow the base rule.
            if (container.IsFull)
            {
                BabelContext.Dialog.Show(message, caption);
                return null;
            }
            return base.HandleWrongStockType(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
        {
            // These errors produce no exception during filling.
            return null;
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }
    }
}
