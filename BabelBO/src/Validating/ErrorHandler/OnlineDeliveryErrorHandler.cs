/*
 * Adjusts validation error handling for containers scanned against the session's selected
 * delivery. Each override looks at flags of that delivery, such as stock, component, claim or
 * returns. It then returns null so the error yields no exception, shows the message as
 * information, or defers to the base handler. Expired test date handling also depends on the
 * ALERT_EXPIRED_TEST_DATE parameter and on the AlertExpiredTestDate transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    class OnlineDeliveryErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        protected override HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            // An already picked container is accepted when it was picked with type 005 for this
            // same delivery, or with type 010 for any delivery. Type 005 for another delivery and
            // every other type show the message and raise ContainerPicked.
            switch (container.CheckResult.PickingType)
            {
                case "005":
                    Delivery delivery = this.session.SelectedDelivery;
                    if (container.CheckResult.DeliveryNumber.Equals(delivery.Number))
                    {
                        return null;
                    }
                    break;
                case "010":
                    return null;
            }
            return ShowAndReturnException(message, caption, ValidatingError.ContainerPicked);
        }

        protected override List<string> CollectErrors(Hashtable errorTable, ValidatingError error, IContainer container)
        {
            Delivery delivery = this.session.SelectedDelivery;
            // For component deliveries, a user with ALLOW_PRODUCT_CHANGE_COMP set and
            // material-change rights does not get missing empty or full materials collected as
            // errors.
            if (delivery.IsComponent && session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP") && session.User.Credentials.IsValidTransaction(Transactions.MdmChangeMaterial))
            {
                errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
                errorTable.Remove(ValidatingError.NoValidFullMaterial);
            }
            return base.CollectErrors(errorTable, error, container);
        }

        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
        {
            // Claims accept offline containers.
            if (this.session.SelectedDelivery.IsClaim)
            {
                return null;
            }

            return base.HandleContainerOffline(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            // Without the AlertExpiredTestDate transaction, no test date error is raised at all.
            if (!session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
                return null;

            // Stock deliveries never raise an exception here. The message is shown only when
            // ALERT_EXPIRED_TEST_DATE is set, and not at all when IsGmTestersSto4All is true.
            if (this.session.SelectedDelivery.IsStock || this.session.SelectedDelivery.IsStockCC)
            {
                if (this.session.SelectedDelivery.IsGmTestersSto4All)
                {
                    return null;
                }

                if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(String.Empty))
                    BabelContext.Dialog.Show(message, caption);
                return null;
            }

            if (this.session.SelectedDelivery.IsComponent || this.session.SelectedDelivery.IsReturnsPO)
            {
                string alertParameter = session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE");

                // With a value other than X or empty, only the first item is inspected: both
                // branches break, so the dialog appears at most once, and not at all when that
                // item's LgOrt is 0002. A value of X or empty falls through to the base handler.
                if (!alertParameter.Equals("X") && !alertParameter.Equals(String.Empty))
                {
                    foreach (IItem item in this.session.SelectedDelivery.Items)
                    {
                        if (((item as DeliveryItem).LgOrt).Equals("0002"))
                            break;

                        BabelContext.Dialog.Show(message, caption);
                        break;
                    }
                    return null;
                }
            }
            else if (container.IsEmpty)
            {
                // For other deliveries, an empty container with ALERT_EXPIRED_TEST_DATE set to E
                // only shows the message. Every other case goes to the base handler.
                string alertParameter = session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE");

                if (alertParameter.Equals("E"))
                {
                    BabelContext.Dialog.Show(message, caption);
                    return null;
                }
            }
            return base.HandleExpiredTestDate(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
        {
            // Stock deliveries only inform about a short remaining shelf life, and only when
            // ALERT_UNDERRUN_MIN_SHELF_LIFE is set.
            if (this.session.SelectedDelivery.IsStock || this.session.SelectedDelivery.IsStockCC)
            {
                if (!session.User.GetParameterValue("ALERT_UNDERRUN_MIN_SHELF_LIFE").Equals(String.Empty))
                    BabelContext.Dialog.Show(message, caption);
                return null;
            }
            return base.HandleUnderRunMinRemainingShelfLife(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            // GM and stock deliveries accept a missing Aufnr.
            if (this.session.SelectedDelivery.IsGmDelivery || this.session.SelectedDelivery.IsStock)
            {
                return null;
            }

            return base.HandleMissingAufnr(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
        {
            // Empties stock deliveries accept an expired best-before date.
            if (this.session.SelectedDelivery.IsEmptiesStock)
            {
                return null;
            }

            return base.HandleExpiredBestBeforeDate(container, message, caption, messages);
        }
    }
}
