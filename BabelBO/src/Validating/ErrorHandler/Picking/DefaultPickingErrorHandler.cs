/*
 * Adjusts validation error handling during picking, where the scanned document may be a delivery
 * or a shipment. Most overrides first take the delivery being processed, or the scanned
 * deliverable when none is set. Delivery-specific rules apply only when that object is a Delivery,
 * so shipments mostly reach the base handler. The rules follow those for online delivery, with an
 * extra case for containers picked against a shipment.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler.Picking
{    
    class DefaultPickingErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        protected override HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            // DeliveryToProcess wins over ScannedDeliverable when both are set. The same choice is
            // repeated in the other handlers except CollectErrors.
            IDeliverable deliverable = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;
            switch (container.CheckResult.PickingType)
            {
                // Type 005 is accepted for the matching delivery number. Type 006 is accepted when
                // the current object is a Shipment and the container's picking number equals the
                // scanned deliverable's number, which may differ from DeliveryToProcess. Type 010
                // is always accepted; anything else shows the message and raises ContainerPicked.
                case "005":
                    if (deliverable is Delivery && container.CheckResult.DeliveryNumber.Equals(deliverable.Number))
                    {
                        return null;
                    }
                    break;
                case "006":
                    if (deliverable is Shipment && container.CheckResult.PickingNumber.Equals(session.ScannedDeliverable.Number))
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
            // Reads only the scanned deliverable. Unlike the online delivery handler, it keeps the
            // material errors for containers without an id.
            if (session.ScannedDeliverable is Delivery)
            {
                Delivery delivery = session.ScannedDeliverable as Delivery;
                if (delivery.IsComponent && !container.ContainerId.Equals(String.Empty) && session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP") && session.User.Credentials.IsValidTransaction(Transactions.MdmChangeMaterial))
                {
                    errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
                    errorTable.Remove(ValidatingError.NoValidFullMaterial);
                }
            }
            return base.CollectErrors(errorTable, error, container);
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            IDeliverable deliverable = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;

            // Checked after choosing the deliverable but before any rule, so without the
            // AlertExpiredTestDate transaction no test date error is raised.
            if (!session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
                return null;

            if (deliverable is Delivery)
            {
                // Stock deliveries only show the message as information, and stay silent when
                // IsGmTestersSto4All is true or ALERT_EXPIRED_TEST_DATE is empty.
                if (((Delivery)deliverable).IsStock || ((Delivery)deliverable).IsStockCC)
                {
                    if (((Delivery)deliverable).IsGmTestersSto4All)
                    {
                        return null;
                    }

                    if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(String.Empty))
                        BabelContext.Dialog.Show(message, caption);
                    return null;
                }
            }

            if (deliverable is Delivery)
            {
                if (((Delivery)deliverable).IsComponent || ((Delivery)deliverable).IsReturnsPO)
                {
                    string alertParameter = session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE");

                    // For component and returns deliveries, a value other than X or empty shows
                    // the message at most once, judged by the first item alone, and skips it when
                    // that item's LgOrt is 0002. X or empty goes straight to the base handler.
                    // Example: with parameter E and the first item at 0001, the message appears
                    // and null is returned.
                    if (!alertParameter.Equals("X") && !alertParameter.Equals(String.Empty))
                    {
                        foreach (IItem item in ((Delivery)deliverable).Items)
                        {
                            if (((item as DeliveryItem).LgOrt).Equals("0002"))
                                break;

                            BabelContext.Dialog.Show(message, caption);
                            break;
                        }
                        return null;
                    }
                    return base.HandleExpiredTestDate(container, message, caption, messages);
                }
            }

            // Reached by shipments and other deliveries: for an empty container with parameter E,
            // the message is only shown.
            if (container.IsEmpty)
            {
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
            IDeliverable deliverable = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;
            if (deliverable is Delivery)
            {
                // Stock deliveries only inform about a short shelf life when
                // ALERT_UNDERRUN_MIN_SHELF_LIFE is set; shipments use the base rule.
                if (((Delivery)deliverable).IsStock || ((Delivery)deliverable).IsStockCC)
                {
                    if (!session.User.GetParameterValue("ALERT_UNDERRUN_MIN_SHELF_LIFE").Equals(String.Empty))
                        BabelContext.Dialog.Show(message, caption);
                    return null;
                }
            }

            return base.HandleUnderRunMinRemainingShelfLife(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            IDeliverable deliverable = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;
            if (deliverable is Delivery)
            {
                // Stock and GM deliveries accept a missing Aufnr.
                if (((Delivery)deliverable).IsStock || ((Delivery)deliverable).IsGmDelivery)
                {
                    return null;
                }
            }

            return base.HandleMissingAufnr(container, message, caption, messages);
        }
    }
}
