/*
 * Decides whether a container can be delivered as a component or extra load, and guides adding it
 * as extra load. The constructor picks the item type from the delivery, and IsForTransaction gates
 * on session state. AddContainerAsExtraload checks container types first, then either asks the
 * user and checks availability before the base add, or shows a not-needed notice and aborts.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    class DeliveringComponentHelper : ADeliveringDeliverHelper
    {
        BabelSession session = BabelSession.Instance;

        /// <summary>
        /// A component delivery uses Component, and any other delivery is treated as ExtraLoad.
        /// </summary>
        public DeliveringComponentHelper(Delivery delivery, IContainer container) : base(delivery, container, delivery.IsComponent ? DeliveryItemType.Component : DeliveryItemType.ExtraLoad) { }

        public override Boolean IsForTransaction()
        {
            // Offline sessions always qualify, while online ones depend on the base container
            // state check.
            return !session.BabelIsOnline || CheckContainerState(DeliveryItemType);
        }

        public override Boolean AllowsContainerAsExtraLoad()
        {
            // Every extra-load container must be a pallet or an ice bin, and an empty list passes:
            // [pallet, ice bin] gives true, while [pallet, any other type] gives false at the
            // second item.
            foreach (IContainer container in containerItemMapping.ExtraLoad)
            {
                if (!container.ContainerType.Equals(AContainer.ContainerTypePallet) && !container.ContainerType.Equals(AContainer.ContainerTypeIceBin))
                {
                    return false;
                }
            }

            return true;
        }

        public override void AddContainerAsExtraload()
        {
            if (AllowsContainerAsExtraLoad())
            {
                var result = this.ShowNotNeededDialog(containerItemMapping.ExtraLoad);

                // Only No aborts, and any other dialog result goes on to the availability check.
                switch (result)
                {
                    case BabelDialogResult.No:
                        throw new ActionAbortedException();
                }

                session.CheckAvailability(containerItemMapping);
                base.AddContainerAsExtraload();
            }
            else
            {
                // This call can throw ContainerNotNeededException before the abort below is
                // reached.
                ShowNotNeededInformation();
                throw new ActionAbortedException();
            }
        }
        public override BabelDialogResult ShowNotNeededInformation()
        {
            if (Delivery.IsComponent &&
               session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP") &&
               session.User.Credentials.IsValidTransaction(Transactions.MdmChangeMaterial) &&
               containerItemMapping.ExtraLoad.Count == 1 &&
               this.Container.Equals(containerItemMapping.ExtraLoad[0]))
            {
                // if a single extra load container equals the provided container
                // then we want to activate a dedicated exception
                throw new ContainerNotNeededException();
            }

            return this.ShowNotNeededInformation(containerItemMapping.ExtraLoad);
        }
    }
}
