/*
 * Lets the user choose which open item of the selected delivery a scanned container is delivered
 * against, then runs the delivery workflow. DataSource builds the list from session state, shown
 * by ProductDescription and keyed by MatNr. OkClicked reads the chosen MatNr from the view and the
 * container from the session.
 */
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using System;


namespace Vallalor.Babel.Action
{
    internal class DeliverySelectProductAction : ASelectProductAction
    {
        protected override object DataSource
        {
            get
            {
                List<DeliveryItem> items = new List<DeliveryItem>();
                foreach (DeliveryItem item in session.SelectedDelivery.Items)
                {
                    // Keeps only items still short on both counts. For example, ordered 5, actual
                    // 3 and 2 containers delivered is kept, while ordered 5 with 5 containers is
                    // dropped.
                    if (item.QuantityOrdered > item.QuantityActual
                        && item.QuantityOrdered > item.DeliveredContainerCount)
                    {
                        // && binds tighter than ||. So an item is offered when its product's
                        // container type matches the scanned container, or when a pallet
                        // processing mode is active and the product is a cylinder.
                        if (session.ScannedContainer.ContainerType.Equals(item.Product.ContainerType)
                            || !session.PalletProcessingMode.Equals(PalletDialogResult.None) && item.Product.IsCylinder) items.Add(item);
                    }
                }
                return items;
            }
        }

        protected override string DisplayMember
        {
            get { return "ProductDescription"; }
        }

        protected override string ValueMember
        {
            get { return "MatNr"; }
        }

        protected override void OkClicked()
        {
            IDeliverable delivery = session.SelectedDelivery;
            IContainer container = session.ScannedContainer;

            // An empty selection means no item fits, so the user is told the container is not
            // needed for this delivery.
            if (view.SelectedMatNr.Equals(string.Empty))
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, delivery.Number));
                return;
            }

            // When UpdateContainers returns false, the delivery workflow is never started.
            if (!UpdateContainers(container, view.SelectedMatNr))
                return;

            try
            {
                DeliverContainerOperation deliveryOperation = new DeliverContainerOperation();
                ICommand command = new DeliverContainer(deliveryOperation, session.SelectedDelivery,
                                                        session.ScannedContainer, DeliveryItemType.Component, this);
                IWorkflowController workflow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflow.Process(false);
            }
            catch (ContainerNotNeededException)
            {
                // This catch does not return, so after the message the screen still steps back in
                // history, just as on success.
                BabelContext.Dialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode,
                                                                 delivery.Number));
            }
            // Used only to return action
            catch (GotoMdmException)
            {
                
                return;
            }
            catch (Exception e)
            {   
                // Any other failure shows its message and leaves the list open for another choice.
                BabelContext.Dialog.Show(e.Message);
                return;
            }

            BabelContext.Navigator.HistoryStepBack();
        }

        /// <summary>
        /// Scans are ignored while the list is shown; only OK delivers.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
        }
        
        protected byte PalletDialogButtons2Display(IContainer container)
        {
            if (!(container is Pallet)) return PalletDialogButtons.All;
            else if ((container as Pallet).Cylinder.Count > 0) return 11;
            else return 9;
        }
    }
}
