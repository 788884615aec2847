/*
 * Overrides the default validation error handling for palletisation. Each handler returns null to
 * accept the error, or returns a HandleValidationErrorException to keep it. Some handlers only
 * show the message, and some accept the error silently. Others let a user with the right
 * transaction permission repair the container: they change its fields, write it back with
 * session.UpdateContainer, then empty a pallet's cylinder list or remove a cylinder from its
 * pallet. Every decision reads the shared BabelSession singleton for the current transaction, the
 * user's permissions and the user's parameters.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Validating.Validators;

using BabelContext = Vallalor.Babel.BabelAppContext.BabelContext;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    internal class PalletisationErrorHandler : DefaultValidationErrorHandler
    {
        /// <summary>
        /// Shared singleton session; each handler reads the current transaction, the user, the
        /// plant and the scanned deliverable from it at call time.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #region Handle validator messages

        /// <summary>
        /// Offline lock handling depends on the running transaction. Filling and palletisation may
        /// remove the lock. Toll manufacturing may accept it for a matching vendor or after
        /// confirmation. All other transactions fall back to the base handler.
        /// </summary>
        protected override HandleValidationErrorException HandleContainerOffline(IContainer container,
                                                                                  string message,
                                                                                  string caption,
                                                                                  List<string> messages)
        {
            switch (session.Transaction.Transaction)
            {
                case Transactions.Filling:
                case Transactions.Palletisation:
                    // Without the RemoveOfflineLock permission, the user only sees the message and
                    // the error is kept.
                    if (session.User.Credentials.IsValidTransaction(Transactions.RemoveOfflineLock))
                    {
                        // If ALERT_OFFLINE_LOCK is not active, the lock is removed without asking,
                        // as if the user had answered Yes.
                        BabelDialogResult result = session.User.ParameterActive("ALERT_OFFLINE_LOCK")
                                                       ?
                                                           BabelContext.Dialog.Show(
                                                               message + " " + manager.GetString("DIALOG_REMOVE_OFFLINE_LOCK"),
                                                               caption, BabelMessageBoxButtons.YesNo)
                                                       : BabelDialogResult.Yes;

                        switch (result)
                        {
                            case BabelDialogResult.Yes:
                                // All four lock fields are blanked together before the container
                                // is written back.
                                container.LockNumber = string.Empty;
                                container.LockType = string.Empty;
                                container.LockUser = string.Empty;
                                container.LockUserType = string.Empty;

                                // Only stock type "5" is changed, to "1"; any other stock type is
                                // written back unchanged.
                                if (container.StockType.Equals("5"))
                                {
                                    container.StockType = "1";
                                }

                                // If the server update fails, the error is kept, even though the
                                // lock fields were already cleared on the in-memory object.
                                if (!session.UpdateContainer(container))
                                {
                                    return new HandleValidationErrorException(ValidatingError.ContainerOffline);
                                }

                                // After a successful update, a pallet's cylinder list is emptied
                                // and a cylinder is taken off its pallet. A cylinder without a
                                // pallet is left as it is.
                                if (container is Pallet)
                                {
                                    ((Pallet)container).Cylinder.Clear();
                                    // The offline flag on the check result is cleared only for
                                    // pallets; a cylinder's flag is left as it is.
                                    container.CheckResult.OfflineFlag = string.Empty;
                                }
                                else if (((Cylinder)container).Pallet != null)
                                {
                                    ((Cylinder)container).Pallet.Cylinder.Remove((Cylinder)container);
                                }

                                return null;

                            // Any answer other than Yes, such as No, keeps the offline error and
                            // leaves the container unchanged.
                            default:
                                return new HandleValidationErrorException(ValidatingError.ContainerOffline);
                        }
                    }
                    else
                    {
                        return
                            ShowAndReturnException(message,
                                                   caption, ValidatingError.ContainerOffline);
                    }

                // Toll manufacturing never writes the container back; it only decides whether the
                // lock blocks the process.
                case Transactions.TollManufacturing:
                    if (container.LockNumber != null && session.ScannedDeliverable is PurchaseOrder)
                    {
                        // No error if container is locked to the vendor of the scanned purchase order
                        if (container.LockNumber.Equals((session.ScannedDeliverable as PurchaseOrder).Vendor))
                        {
                            return null;
                        }
                    }

                    // The confirmation text shows the barcode, the purchase order's vendor, the
                    // lock number and the purchase order number. With ALERT_OFFLINE_LOCK inactive,
                    // the lock is accepted without a prompt.
                    BabelDialogResult result2 = session.User.ParameterActive("ALERT_OFFLINE_LOCK")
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

                    switch (result2)
                    {
                        case BabelDialogResult.Yes:
                            return null;

                        default:
                            return new HandleValidationErrorException(ValidatingError.ContainerOffline);
                    }

                default:
                    // Transactions other than filling, palletisation and toll manufacturing get
                    // the default offline handling.
                    return base.HandleContainerOffline(container, message, caption, messages);
            }
        }

        /// <summary>
        /// Message errors are informational only: the message is shown and the error never blocks.
        /// </summary>
        protected override HandleValidationErrorException HandleContainerMessageError(IContainer container,
                                                                                      string message,
                                                                                      string caption,
                                                                                      List<string> messages)
        {
            BabelContext.Dialog.Show(message, caption);
            return null;
        }

        /// <summary>
        /// An expired best-before date is shown but always accepted.
        /// </summary>
        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container,
                                                                                       string message,
                                                                                       string caption,
                                                                                       List<string> messages)
        {
            BabelContext.Dialog.Show(message, caption);
            return null;
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container,
                                                                                              string message,
                                                                                              string caption,
                                                                                              List<string> messages)
        {
            // Any non-empty value of ALERT_UNDERRUN_MIN_SHELF_LIFE turns the dialog on; with an
            // empty value, the shelf life underrun is accepted silently.
            if (!session.User.GetParameterValue("ALERT_UNDERRUN_MIN_SHELF_LIFE").Equals(string.Empty))
            {
                BabelContext.Dialog.Show(message, caption);
            }

            return null;
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container,
                                                                                 string message,
                                                                                 string caption,
                                                                                 List<string> messages)
        {
            // The dialog needs both a non-empty ALERT_EXPIRED_TEST_DATE value and the
            // AlertExpiredTestDate permission. In every case the expired test date is accepted.
            if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty) &&
                session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
            {
                BabelContext.Dialog.Show(message, caption);
            }

            return null;
        }

        protected override HandleValidationErrorException HandleWrongPlant(IContainer container,
                                                                           string message,
                                                                           string caption,
                                                                           List<string> messages)
        {
            // Only users allowed to correct the container plant are asked; others get the message
            // and the WrongPlant error is kept.
            if (session.User.Credentials.IsValidTransaction(Transactions.CorrectContainerPlant))
            {
                BabelDialogResult result = BabelContext.Dialog.Show(
                    string.Format(manager.GetString("QUESTION_WRONG_PLANT"), container.Plant, session.Plant.Werks),
                    string.Empty,
                    BabelMessageBoxButtons.YesNo);
                switch (result)
                {
                    case BabelDialogResult.Yes:
                        // Yes moves the container to the session's plant and also to the user's
                        // company code, so both change together.
                        container.Plant = session.Plant.Werks;
                        container.CompanyCode = session.User.CompanyCode;
                        if (!session.UpdateContainer(container))
                        {
                            return new HandleValidationErrorException(ValidatingError.WrongPlant);
                        }

                        // After the plant correction, a pallet's incomplete flag is cleared along
                        // with its cylinder list.
                        if (container is Pallet)
                        {
                            ((Pallet)container).Cylinder.Clear();
                            container.CheckResult.IncompleteFlag = string.Empty;
                        }
                        else
                        {
                            // As in the offline lock branch, a cylinder without a pallet is
                            // allowed here.
                            if (((Cylinder)container).Pallet != null)
                            {
                                ((Cylinder)container).Pallet.Cylinder.Remove((Cylinder)container);
                            }
                        }

                        return null;

                    default:
                        return new HandleValidationErrorException(ValidatingError.WrongPlant);
                }
            }
            else
            {
                return ShowAndReturnException(message, caption, ValidatingError.WrongPlant);
            }
        }

        protected override HandleValidationErrorException HandleIncompleteServerData(IContainer container, string message, string caption, List<string> messages)
        {
            // No permission is checked here: any user is asked whether to complete the container
            // data automatically, with the container's company code in the question.
            BabelDialogResult result = BabelContext.Dialog.Show(
                string.Format(manager.GetString("QUESTION_INCOMPLETE_SERVER_DATA_AUTO"), container.CompanyCode),
                caption,
                BabelMessageBoxButtons.YesNo);

            switch (result)
            {
                case BabelDialogResult.Yes:
                    // The data is completed on the in-memory container first, so the update writes
                    // back the completed values.
                    ContainerDataAutoCompletion.Complete(container);
                    if (!session.UpdateContainer(container))
                    {
                        return new HandleValidationErrorException(ValidatingError.IncompleteServerData);
                    }

                    if (container is Pallet)
                    {
                        ((Pallet)container).Cylinder.Clear();
                    }
                    else if (((Cylinder)container).Pallet != null)
                    {
                        ((Cylinder)container).Pallet.Cylinder.Remove((Cylinder)container);
                    }

                    // Unlike the plant branch, the incomplete flag is cleared for pallets and
                    // cylinders alike once the update succeeded.
                    container.CheckResult.IncompleteFlag = string.Empty;

                    return null;
                default:
                    return new HandleValidationErrorException(ValidatingError.IncompleteServerData);
            }
        }

        protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container,
                                                                                  string message,
                                                                                  string caption,
                                                                                  List<string> messages)
        {
            // Correcting the company code requires the CrossBorderMovement permission. Without it,
            // an ERROR_CBM_NOT_ALLOWED message naming the container's company code is shown and
            // the error is kept.
            if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
            {
                BabelDialogResult result = BabelContext.Dialog.Show(string.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode),
                                                                    string.Empty, BabelMessageBoxButtons.YesNo);
                switch (result)
                {
                    case BabelDialogResult.Yes:
                        // Yes moves the container to the user's company code and the session's
                        // plant, sets storage location "0001" and stock type "1", then writes it
                        // back. No check result flag is cleared on this path.
                        container.CompanyCode = session.User.CompanyCode;
                        container.Plant = session.Plant.Werks;
                        container.StorageLoc = "0001";
                        container.StockType = "1";
                        if (!session.UpdateContainer(container))
                        {
                            return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
                        }

                        if (container is Pallet)
                        {
                            ((Pallet)container).Cylinder.Clear();
                        }
                        else if (((Cylinder)container).Pallet != null)
                        {
                            ((Cylinder)container).Pallet.Cylinder.Remove((Cylinder)container);
                        }

                        return null;

                    default:
                        return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
                }
            }
            else
            {
                return
                    ShowAndReturnException(
                        string.Format(manager.GetString("ERROR_CBM_NOT_ALLOWED"), container.CompanyCode),
                        caption, ValidatingError.WrongCompanyCode);
            }
        }

        protected override HandleValidationErrorException HandleContainerPicked(IContainer container,
                                                                                 string message,
                                                                                 string caption,
                                                                                 List<string> messages)
        {
            // Some Transactions provoken automatically a container picking (like quarantining or quality inspection)
            // So the container manually gets really picked by the appropriate transaction prior to the execution 
            // of another Babel Transaction. so this error is allowed in this process
            if (container.CheckResult.PickingType.Equals("010"))
            {
                return null;
            }
            else
            {
                // Any picking type other than "010" is handled as in the default handler.
                return base.HandleContainerPicked(container, message, caption, messages);
            }
        }

        protected override HandleValidationErrorException HandleWrongStockType(IContainer container,
                                                                                string message,
                                                                                string caption,
                                                                                List<string> messages)
        {
            // A wrong stock type never blocks palletisation; the message appears only while
            // PALLET_CHECK_STOCKTYPE is active.
            if (session.User.ParameterActive("PALLET_CHECK_STOCKTYPE"))
            {
                BabelContext.Dialog.Show(message, caption);
            }

            return null;
        }

        /// <summary>
        /// A missing Aufnr is shown to the user and then accepted.
        /// </summary>
        protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            BabelContext.Dialog.Show(message, caption);
            return null;
        }

        #endregion
    }
}
