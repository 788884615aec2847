/*
 * Decides how a scanned container is handled when it is being returned during a delivery.
 * Containers with stock type "4" are excluded from the transaction. Only containers without a
 * picking number count for the delivery. A pallet with no cylinders on a Delivery switches the
 * session's pallet mode to taking the pallet before base processing.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Session.Http;
using Vallalor.Babel.BO;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    public class DeliveringReturnHelper : ADeliveringHelper
    {
        private BabelSession      session = BabelSession.Instance;

        public DeliveringReturnHelper(Delivery delivery, IContainer container) : base(delivery, container, DeliveryItemType.AnyReturn)
        {
        }

        public override bool IsForTransaction()
        {
            // Uses the plain string compare, so any other value, including null, counts as
            // eligible.
            if (Container.StockType == "4")
                return false;

            return true;
        }

        public override bool IsForDelivery()
        {
            // Any picking number, even whitespace, excludes the container.
            if (!Container.PickingNumber.Equals(string.Empty))
                return false;

            return true;
        }

        public override IWorkflowController ProcessPallet(IContainerAction iContainerAction)
        {
            // Sets session-wide state that the following base ProcessPallet call and later pallet
            // handling see.
            if (Container is Pallet && Deliverable is Delivery && ((Container as Pallet).Cylinder.Count == 0))
                session.PalletProcessingMode = PalletDialogResult.TakePallet;

            return base.ProcessPallet(iContainerAction);
        }

        public override void ShowNotForTransactionDialog()
        {
            ShowNotForReturnDialog();
        }
    }
}
