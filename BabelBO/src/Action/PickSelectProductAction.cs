/*
 * Lists the products of the current delivery that still need containers. Once one is chosen, it
 * picks the scanned container against that delivery through the workflow and steps back to the
 * previous view. The delivery is DeliveryToProcess when that is set, otherwise the scanned
 * deliverable.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Action
{
    internal class PickSelectProductAction : ASelectProductAction
    {
        protected override object DataSource
        {
            get
            {
                List<DeliveryItem> data = new List<DeliveryItem>();

                // Only items with an outstanding quantity qualify: ordered 10 and actual 4 is
                // listed, ordered 10 and actual 10 is not.
                foreach (DeliveryItem item in session.DeliveryToProcess == null ? (session.ScannedDeliverable as Delivery).Items : session.DeliveryToProcess.Items)
                {
                    if (item.QuantityOrdered > item.QuantityActual)
                    {
                        // A qualifying item must match the scanned container's type or, while the
                        // pallet processing mode is anything other than None, be any cylinder
                        // product.
                        if (session.ScannedContainer.ContainerType.Equals(item.Product.ContainerType)
                            || ((!session.PalletProcessingMode.Equals(PalletDialogResult.None) && item.Product.IsCylinder)))
                        {
                            data.Add(item);
                        }
                    }
                }
                return data;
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
            IDeliverable deliverable = session.DeliveryToProcess == null ?
                session.ScannedDeliverable : session.DeliveryToProcess;

            IContainer container = session.ScannedContainer;

            // An empty selection means no listed product needs this container, so the user is told
            // and no pick is attempted.
            if (view.SelectedMatNr.Equals(string.Empty))
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, deliverable.Number));
                return;
            }

            // A false result from UpdateContainers ends the pick before any workflow runs.
            if (!UpdateContainers(container, view.SelectedMatNr))
                return;

            // A not-needed container and a GotoMdmException keep the user on this view; any other
            // exception is ignored and, like success, leads to the step back below.
            try
            {
                PickContainerOperation pickContainerOp = new PickContainerOperation();
                ICommand command = new PickContainer(pickContainerOp, deliverable, container, "01", this, true);
                IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                workflowController.Process(false);
            }
            catch (ContainerNotNeededException)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, deliverable.Number));
                return;
            }
            catch (GotoMdmException)
            {
                return;
            }
            catch 
            {
                // ignore	    
            }
            BabelContext.Navigator.HistoryStepBack();
        }

        protected override void BarcodeScanned(string barcode)
        {
            // Scans are ignored on this view; the product has to be chosen from the list.
            return;
        }

        /// <summary>
        /// Chooses the pallet dialog buttons for the container: all buttons for anything that is
        /// not a pallet, and two separate fixed sets for a pallet without cylinders and a pallet
        /// with cylinders.
        /// </summary>
        protected byte PalletDialogButtons2Display(IContainer container)
        {
            if (!(container is Pallet))
                return PalletDialogButtons.All;
            else if ((container as Pallet).Cylinder.Count <= 0)
                return 9;
            else
                return 11;
        }

    }
}
