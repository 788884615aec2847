/*
 * Picking helper for an inventory count: it matches a scanned container to an inventory item,
 * records the container there, and handles containers whose full or empty state differs from the
 * counted one. ContainerNeeded sets the inventory's CurrentItem and IceBinContentItem, and
 * AddContainer reads those same fields, so it must run after ContainerNeeded for the same
 * container. A state mismatch either switches the container after the user confirms or aborts with
 * ActionAbortedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    /// <summary>
    /// Picking Helper for Inventory.
    /// </summary>
    public class InventoryPickingHelper : APickingHelper
    {
        #region Attributes
        private Inventory inventory;
        /// <summary>
        /// Used here only to ask whether the user may change a container's state.
        /// </summary>
        private Session.BabelSession babelSession = Session.BabelSession.Instance;

        private List<IContainer> containers = new List<IContainer>();

        #endregion

        /// <summary>
        /// Creates a new instance of InventoryPickingHelper
        /// </summary>
        /// <param name="deliverable">an Inventory instance</param>
        /// <param name="container">The scanned container</param>
        internal InventoryPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container)
        {

        }


        #region IPickingHelper Members

        /// <summary>
        /// The inventory is assigned only through this setter; a deliverable that isn't an
        /// Inventory is stored as null.
        /// </summary>
        public override IDeliverable Deliverable
        {
            get
            {
                return this.inventory;
            }
            set
            {
                this.inventory = value as Inventory;
            }
        }

        public override byte PalletDialogButtons2Display
        {
            get
            {
                return PalletDialogButtons.None;
            }
        }

        public override bool ContainerNeeded()
        {
            // Both are reset first, so a container that matches nothing leaves no item from an
            // earlier scan for AddContainer.
            this.inventory.CurrentItem = null;
            this.inventory.IceBinContentItem = null;

            string batch = string.Empty;
            string salesOrder = string.Empty;
            string salesOrderItem = string.Empty;

            // The product follows the inventory's counted status rather than the container's own
            // state: a full count uses FullProduct, and anything else uses EmptyProduct.
            Product containerProduct = this.inventory.ContainerStatus.Equals(AContainer.Full) ?
                this.container.FullProduct : this.container.EmptyProduct;

            Product icebinContentProduct = container is IceBin ? 
                ((IceBin)container).ContentProduct : null;

            // The batch is taken only when the container product or ice bin content is batch or
            // split valuated; otherwise it stays empty and matches only items with an empty batch.
            if (containerProduct.IsBatchOrSplitValuation ||
                (icebinContentProduct != null && icebinContentProduct.IsBatchOrSplitValuation))
            {
                if (container is Cylinder)
                {
                    Cylinder cylinder = container as Cylinder;
                    batch = cylinder.BatchNumber;
                }
                else if (container is Bundle)
                {
                    Bundle bundle = container as Bundle;
                    batch = bundle.BatchNumber;
                }
                else if (container is IceBin)
                {
                    IceBin ib = container as IceBin;
                    batch = ib.BatchNumber;
                }
            }
            // Sales order data is taken only when Configurable is "X"; otherwise both values stay
            // empty, so only items with empty sales order fields match.
            if (containerProduct.Configurable.Equals("X"))
            {
                salesOrder = container.AufNr;
                salesOrderItem = container.PosNr;
            }

            // The first item with the same material, batch and sales order data wins, and ice bins
            // skip the batch comparison. For example, a cylinder that is neither configurable nor
            // batch managed matches the first item with its material number, an empty batch and
            // empty sales order fields.
            foreach (InventoryItem item in this.inventory.Items)
            {
                if (item.MatNr.Equals(containerProduct.ProductNumber))
                {
                    if (container is IceBin || item.Batch.Equals(batch))
                    {
                        if (salesOrder.Equals(item.SalesOrder) && salesOrderItem.Equals(item.SalesOrderItem))
                        {
                            this.inventory.CurrentItem = item;
                            break;
                        }
                    }
                }
            }

            // Only in a full count does an ice bin's content also get its own item, matched by
            // content material and the ice bin's batch.
            if (this.inventory.CurrentItem != null && this.inventory.ContainerStatus.Equals(AContainer.Full) && icebinContentProduct != null)
            {
                foreach (InventoryItem item in this.inventory.Items)
                {
                    if (item.MatNr.Equals(icebinContentProduct.ProductNumber) && item.Batch.Equals(batch))
                    {
                        this.inventory.IceBinContentItem = item;
                        break;
                    }
                }
            }

            // Only CurrentItem decides the result; a missing content item does not make the
            // container unneeded.
            return this.inventory.CurrentItem == null ? false : true;
        }

        /// <summary>
        /// Checks whether the container is alerady picked, doesn't check whether the picked item
        /// itself is already picked.
        /// </summary>
        public override bool ContainerIsAlreadyPicked()
        {
            return this.inventory.ContainerIsAlreadyPicked(this.container);
        }

        /// <summary>
        /// Adds the container to the given deliverable
        /// </summary>
        public override void AddContainer()
        {
            // Each item found by ContainerNeeded records the container with the inventory's Error,
            // so a full ice bin can be recorded on both its own item and its content item.
            if (this.inventory.CurrentItem != null)
            {
                this.inventory.CurrentItem.AddPickedContainer(container,
                    this.inventory.Error);
            }

            if (this.inventory.IceBinContentItem != null)
            {
                this.inventory.IceBinContentItem.AddPickedContainer(container,
                    this.inventory.Error);
            }
        }

        public override void AddContainerAsExtraload()
        {
            // not in use for Inventory
        }

        /// <summary>
        /// Checks whether the scanned container is in the right state - i.e. full/empty. If not
        /// a dialog will be displayed, asking whether the status should be perfomed. OK will
        /// change the container to the correct state, Cancel cancels the operation
        /// </summary>
        /// <param name="status">The status of the container</param>
        public override void CheckContainerState(string status)
        {
            // Pallets and empty ice bins are exempt; for any other container, a status different
            // from the expected one opens the dialog.
            if (!container.ContainerType.Equals(AContainer.ContainerTypePallet) &&
                !(container.ContainerType.Equals(AContainer.ContainerTypeIceBin) &&
               container.Status.Equals(AContainer.Empty)))
            {
                if (!container.Status.Equals(status))
                {
                    this.ShowWrongContainerStateDialog(this.container);
                }
            }
        }

        protected override void ShowWrongContainerStateDialog(IContainer container)
        {
            // Starts as Cancel, so every branch except the last one, which only shows information,
            // ends in the default case and aborts. For example, an allowed user scanning an empty
            // container whose full product is configurable sees the configuration message and then
            // gets ActionAbortedException.
            BabelDialogResult result = BabelDialogResult.Cancel;
            if (!this.babelSession.User.IsAllowedToChangeContainerState(container.IsFull))
            {
                // The current state is named first and the opposite second, so a full container
                // gives FULL then EMPTY.
                BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_WRONG_CONTAINER_STATE"),
                                                       (container.IsFull ? this.manager.GetString("FULL") : this.manager.GetString("EMPTY")),
                                                       (container.IsFull ? this.manager.GetString("EMPTY") : this.manager.GetString("FULL"))));
            }
            else if (container.IsEmpty && container.FullProduct.IsBatchOrSplitValuation)
            {
                BabelContext.Dialog.Show(this.manager.GetString("ERROR_WRONG_CONTAINER_STATE_BATCH"));
            }
            else if (container.IsEmpty && container.FullProduct.IsConfigurable)
            {
                BabelContext.Dialog.Show(this.manager.GetString("ERROR_WRONG_CONTAINER_STATE_CONF"));
            }
            else if (container.IsEmpty && AContainer.ContainerTypeIceBin.Equals(container.ContainerType))
            {
                BabelContext.Dialog.Show(this.manager.GetString("ERROR_WRONG_CONTAINER_STATE_ICEBIN"));
            }
            else
            {
                // This is the only branch where the user chooses; OK leads to the state switch
                // below.
                result = BabelContext.Dialog.Show(string.Format(this.manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), container.Barcode,
                        (container.IsFull ? this.manager.GetString("FULL") : this.manager.GetString("EMPTY")),
                        (container.IsFull ? this.manager.GetString("EMPTY") : this.manager.GetString("FULL"))),
                        string.Empty,
                        BabelMessageBoxButtons.OKCancel);
            }

            switch (result)
            {
                case BabelDialogResult.OK:
                    try
                    {
                        // The switch runs through a command and a workflow controller like other
                        // workflow steps, with false passed as setTransaction.
                        MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
                        MdmSwitchContainerType command = new MdmSwitchContainerType(operation, container, true);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                default:
                    // Cancel, or any other result, stops the current picking action.
                    throw new ActionAbortedException();
            }
        }

        public override bool AllowsContainerAsExtraLoad()
        {
            // Inventory never accepts extra load, which is why AddContainerAsExtraload above does
            // nothing.
            return false;
        }

        public override bool IsCorrectDivision()
        {
            // Inventory applies no division check, so every container passes.
            return true;
        }

        public override void CheckPalletisedContainerState(string status)
        {
            //Not needed for inventory.
        }


        #endregion
    }
}
