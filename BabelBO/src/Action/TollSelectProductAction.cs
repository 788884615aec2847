using System;
using System.Collections.Generic;
using System.Text;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Represents the GoodsIssue for Toll Refill Sales Order Process
    /// </summary>
    class TollSelectProductAction : ASelectProductAction
    {
        #region implemented methods

        protected override object DataSource
        {
            get
            {
                // When the parameter is active, items whose product would give an ownership
                // mismatch are left out.
                bool alertOwnershipMismatch = this.session.User.ParameterActive("ALERT_OWNERSHIP_MISMATCH");

                List<PurchaseOrderItem> availableProducts = new List<PurchaseOrderItem>();
                PurchaseOrder so = this.session.ScannedDeliverable as PurchaseOrder;
                foreach (PurchaseOrderItem item in so.Items)
                {
                    // Only tracked items that still have an open quantity are offered; for example
                    // 5 ordered and 5 actual is dropped.
                    if (item.QuantityOrdered > item.QuantityActual && item.Product.IsTracked)
                    {
                        //
                        //whenever container types match
                        //
                        if (session.ScannedContainer.ContainerType.Equals(item.Product.ContainerType) ||
                            //
                            //when there is no selection in direct palletisation mode,
                            //  it is up to the user to change a product later in cylinder processing
                            //
                            (!this.session.PalletProcessingMode.Equals(PalletDialogResult.None)
                                && item.Product.IsCylinder))
                        {
                            //
                            //there has to be only cylinders which are not ownership mismatched in list if parameter active         
                            //
                            if (!alertOwnershipMismatch || !session.ScannedContainer.IsOwnershipMismatch(item.Product))
                            {
                                //
                                //configurable products are only offered if a product has been found
                                //  on MDM, and whenever a product has been found, its configurability
                                //  has to match the one of the item
                                //
                                if ((this.session.ScannedContainer.FullProduct != null) || item.Product.IsConfigurable)
                                {
                                    // With no full product found, configurable items are skipped;
                                    // non-configurable items pass to the add below.
                                    if (this.session.ScannedContainer.FullProduct == null)
                                    {
                                        continue;
                                    }

                                    // With a full product found, the item is offered only when
                                    // both share the same configurability.
                                    if (!(this.session.ScannedContainer.FullProduct.IsConfigurable.Equals(item.Product.IsConfigurable)))
                                    {
                                        continue;
                                    }
                                }

                                availableProducts.Add(item);
                            }
                        }
                    }
                }
                return availableProducts;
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
            // A view may hand back an empty material number, so that case is checked before the
            // container is changed.
            IContainer cont = this.session.ScannedContainer;

            //
            // Check whether a valid product material has been selected:
            // (View may always return an empty/invalid value!)
            //
            if (view.SelectedMatNr.Equals(String.Empty))
            {
                // nothing changed - inform the user and return:
                BabelAppContext.BabelContext.Dialog.Show(
                    string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), cont.Barcode, this.session.ScannedDeliverable.Number));
                return;
            }

            // This override always returns true, so the container is not saved at this point.
            if (!this.UpdateContainers(cont, view.SelectedMatNr)) //only continue if UpdateContainers succeeded
                return;

            try
            {
                //
                // This may throw a PalletisedContainerScannedException, which has
                //  to be caught in this method.
                //
                PickContainerOperation pco = new PickContainerOperation();
                // Container status "01" is passed to the pick command.
                PickContainer pc = new PickContainer(pco, this.session.ScannedDeliverable, cont, "01", this, true);
                IWorkflowController wc = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(pc);
                wc.Process(false);

                // The cast assumes ScannedDeliverable is a PurchaseOrder, and FullProduct must be
                // set after the product mapping.
                if ((this.session.ScannedDeliverable as PurchaseOrder).IncompleteItems.Count > 0
                    && this.session.ScannedContainer.FullProduct.IsBatchManaged)
                {
                    //
                    // only scan and enter batch number if there are incomplete Items left
                    //  and the selected product is batch managed
                    //
                    this.Navigate("tollEnterBatchView");
                    return;
                }
            }
            catch (PalletisedContainerScannedException pce)
            {
                PalletDialogResult result = pce.Result;
                if (result == PalletDialogResult.GoPalletise)
                {
                    //
                    // Set a navigation mark, in case the user wants to continue scanning and packaging
                    //  a whole pallet, he can undo the up to now scanned cylinders
                    //
                    BabelAppContext.BabelContext.Navigator.SetMark();
                    // A cylinder is handed over through the pallet it sits on; a container that is
                    // neither pallet nor cylinder throws here.
                    this.session.Palletisation = new Palletisation(cont is Pallet ? cont as Pallet : (cont as Cylinder).Pallet);
                    this.Navigate("palletScanCylindersView");
                    return;
                }
            }
            catch (ContainerNotNeededException)
            {
                BabelAppContext.BabelContext.Dialog.Show(
                    string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), cont.Barcode, this.session.ScannedDeliverable.Number));
            }
            catch (GotoMdmException)
            {
                // Navigation has been done elsewhere, so no step back happens here.
                return;
            }
            catch
            {
                // ignore all other errors here
            }
            BabelAppContext.BabelContext.Navigator.HistoryStepBack();
        }

        protected override void BarcodeScanned(string barcode)
        {
        }

        /// <summary>
        /// This method will update the container and also checks if the ownership is mismatched.
        /// If there is a mismatch a popup tells the employee that the ownership is mismatched.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="matnr"></param>
        /// <returns></returns>
        protected override bool UpdateContainers(IContainer container, string matnr)
        {
            Product emptyProduct = container.EmptyProduct;
            ProductUtil.Instance.FindProductMapping(view.SelectedMatNr, container);
            if (container.FullProduct != null && container.FullProduct.IsConfigurable && String.Empty.Equals(container.MatNrEmpty))
            {
                container.EmptyProduct = emptyProduct;
            }

            // Unlike the filter in DataSource, this checks for any non-empty value of the
            // parameter, not only whether it is active.
            if (!session.User.GetParameterValue("ALERT_OWNERSHIP_MISMATCH").Equals(String.Empty))
            {
                if (container.IsOwnershipMismatch(container.FullProduct))
                {
                    // The dialog only warns; the product change is kept and true is still
                    // returned.
                    BabelAppContext.BabelContext.Dialog.Show(container.IsCustomerOwned ? manager.GetString("ERROR_OWNERSHIP_CUSTOMER") : manager.GetString("ERROR_OWNERSHIP_FENVOVAN"),
                        container.Barcode);
                }
            }
            return true;
        }

        #endregion implemented methods
    }
}
