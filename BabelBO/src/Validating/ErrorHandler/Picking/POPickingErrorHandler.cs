/*
 * Adjusts validation error handling for picking against a purchase order. It filters material
 * errors out of the error table before they are collected. It accepts offline locks that belong to
 * the scanned purchase order or its vendor, or that the user confirms. It corrects the company
 * code for users with cross-border rights. It silently accepts wrong plant, wrong storage
 * location, missing Aufnr, shelf life and best-before errors. The shared BabelSession supplies the
 * scanned deliverable, the user's permissions and the user's parameters.
 */
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Validating.Validators;
using BabelContext = Vallalor.Babel.BabelAppContext.BabelContext;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Validating.ErrorHandler.Picking
{
    internal class POPickingErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        protected override List<string> CollectErrors(System.Collections.Hashtable errorTable, ValidatingError error, IContainer container)
        {
            // All three conditions must hold: a non-empty container id, ALLOW_PRODUCT_CHANGE_PO
            // active, and the MasterdataMaintenance permission.
            if (!(container.ContainerId.Equals(string.Empty))
                && session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_PO")
                && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
            {
                // Removing the keys changes the caller's error table itself, so both material
                // errors are gone before the base collection runs; a missing key is ignored by
                // Hashtable.Remove.
                errorTable.Remove(ValidatingError.NoValidFullMaterial);
                errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
            }

            return base.CollectErrors(errorTable, error, container);
        }

        protected override HandleValidationErrorException HandleContainerOffline(IContainer container,
                                                                                  string message,
                                                                                  string caption,
                                                                                  List<string> messages)
        {
            // A lock number equal to the vendor or to the deliverable number is accepted with no
            // dialog. For example, a container locked to the vendor of the scanned purchase order
            // passes straight through.
            if (container.LockNumber != null && session.ScannedDeliverable is PurchaseOrder)
            {
                // If Offlinelock is set to Vendor or Po-Number, the container is blocked for PO processing
                if (container.LockNumber.Equals((session.ScannedDeliverable as PurchaseOrder).Vendor)
                    || container.LockNumber.Equals(session.ScannedDeliverable.Number))
                {
                    return null;
                }
            }

            // Only the exact value "X" of ALERT_OFFLINE_LOCK prompts the user. With any other
            // value, every offline lock that reaches this point is accepted as if the user had
            // answered Yes.
            BabelDialogResult result = session.User.GetParameterValue("ALERT_OFFLINE_LOCK").Equals("X")
                                           ? BabelContext.Dialog.Show(
                                               string.Format(
                                                   manager.GetString("ERROR_TOLLMA_CONTAINER_OFFLINE"),
                                                   container.Barcode,
                                                   (session.ScannedDeliverable as PurchaseOrder).Vendor,
                                                   container.LockNumber,
                                                   (session.ScannedDeliverable as PurchaseOrder).Number),
                                               caption,
                                               BabelMessageBoxButtons.YesNo)
                                           : BabelDialogResult.Yes;

            switch (result)
            {
                case BabelDialogResult.Yes:
                    return null;

                default:
                    return new HandleValidationErrorException(ValidatingError.ContainerOffline);
            }
        }

        protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container,
                                                                                  string message,
                                                                                  string caption,
                                                                                  List<string> messages)
        {
            if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
            {
                // With CrossBorderMovement permission, ALERT_COMPANYCODE "X" asks first; any other
                // value corrects the company code without a prompt.
                BabelDialogResult result = session.User.GetParameterValue("ALERT_COMPANYCODE").Equals("X")
                                               ? BabelContext.Dialog.Show(
                                                   string.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode),
                                                   caption,
                                                   BabelMessageBoxButtons.YesNo)
                                               : BabelDialogResult.Yes;

                switch (result)
                {
                    case BabelDialogResult.Yes:
                        // The correction itself, with the value "0001", is done by
                        // CorrectContainerCompanyCode in the base handler, and its result is
                        // returned unchanged.
                        return CorrectContainerCompanyCode(container, "0001");

                    default:
                        return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
                }
            }

            // Users without cross-border rights get an ERROR_CBM_NOT_ALLOWED message with the
            // container's company code, and the error is kept.
            return
                ShowAndReturnException(
                    string.Format(manager.GetString("ERROR_CBM_NOT_ALLOWED"), container.CompanyCode),
                    caption, ValidatingError.WrongCompanyCode);
        }

        protected override HandleValidationErrorException HandleWrongPlant(IContainer container,
                                                                           string message,
                                                                           string caption,
                                                                           List<string> messages)
        {
            // Wrong plant, wrong storage location, missing Aufnr, shelf life underrun and expired
            // best-before date are all accepted silently during purchase order picking.
            return null;
        }

        protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container,
                                                                                      string message,
                                                                                      string caption,
                                                                                      List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container,
                                                                                              string message,
                                                                                              string caption,
                                                                                              List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container,
                                                                                       string message,
                                                                                       string caption,
                                                                                       List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container,
                                                                                 string message,
                                                                                 string caption,
                                                                                 List<string> messages)
        {
            PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;

            // The special case applies only when a purchase order is scanned, the lock type is
            // "03" and the lock number equals that order's number. The && order ensures po is
            // non-null before its number is read.
            if (po != null && container.LockType.Equals("03") && container.LockNumber.Equals(po.Number))
            {
                // The message is shown only with the AlertExpiredTestDate permission and a
                // non-empty ALERT_EXPIRED_TEST_DATE value, but the error is accepted either way.
                if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate) &&
                    !session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(message, caption);
                }

                return null;
            }
            else
            {
                // Containers that are not locked to the scanned order get the default expired test
                // date handling.
                return base.HandleExpiredTestDate(container, message, caption, messages);
            }
        }
    }
}
