/*
 * Runs the pallet master-data screen: Perform labels the view, wires its events once, loads the
 * session's scanned pallet through InitData and shows the screen. Each edit path writes the view's
 * fields back into the pallet in CheckPallet and validates them before anything else happens.
 * OkClicked then picks the next step: change a temporary barcode, save, book a goods receipt for a
 * new pallet, map a temporary container, or navigate back. The pallet field is shared by every
 * handler, so InitData must run before any of them. Navigate releases the container lock once the
 * user leaves the master-data views.
 */
#region Using

using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View.MasterData;

#endregion

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Editing or creating of masterdata for a pallet.
    /// </summary>
    public class MdmInputPalletDataAction : AContainerAction
    {
        /// <summary>
        /// Cast of the view passed to Perform; handlers use it to read and write the screen fields.
        /// </summary>
        private IMdmInputPalletDataView view;
        /// <summary>
        /// Set from session.ScannedPallet in InitData and edited in place by CheckPallet and
        /// ProductNoChanged.
        /// </summary>
        private Pallet pallet;
        public override void Navigate(string nextView)
        {
            // Staying within the scan, change-barcode or pallet-data views keeps the container
            // locked. Any other target unlocks it first.
            if (nextView != "mdmScanContainerView" && nextView != "mdmChangeBarcodeView" && nextView != "mdmInputPalletDataView" && pallet != null)
            {
                // A pallet with an empty ContainerId is handled as not created yet, so there is no
                // lock to release.
                if (!pallet.ContainerId.Equals(string.Empty))
                {
                    session.UnlockContainer(pallet);
                }
            }
            BabelContext.Navigator.Call(nextView);
        }
        public override void Perform(IBabelView view)
        {
            this.view = view as IMdmInputPalletDataView;

            // Asks the base action to run TasksOnInitialization, which syncs the pallet barcode
            // with the session barcode; InitData clears this again when there is no pallet.
            requiresTasksOnInitialization = true;

            SetScanner(true);

            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.PalletNoLabelText = manager.GetString("PALLETNUM");
            this.view.MaxQtyBottlesLabelText = manager.GetString("MAXCYLQTY");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.ProductDescriptionLabelText = manager.GetString("PRODUCT");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.OriginCodeLabelText = manager.GetString("ORIGINCODE");
            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");

            // Handlers are attached only while the OK event is still unset, so calling Perform
            // again with the same view does not subscribe every handler a second time.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.ChangeBarcodeButtonClicked += ChangeBarcodeClicked;
                this.view.ProductNoChanged += ProductNoChanged;
                this.view.MessageButtonClicked += MaintainMessageClicked;
                this.view.SearchCustomerButtonClicked += SearchCustomerClicked;
                this.view.WorkInfoButtonClicked += WorkInfoClicked;
            }

            InitData();
            // An empty ContainerId selects the create title; an existing container, or a missing
            // pallet, selects the maintain title.
            if (pallet != null && pallet.ContainerId.Equals(string.Empty))
            {
                BabelContext.Navigator.ActionText = manager.GetString("CREATE_PALLET");
            }
            else
            {
                BabelContext.Navigator.ActionText = manager.GetString("MAINTAIN_PALLET_DATA");
            }

            this.view.SetInputFocus();

            // Enter and Escape on the navigator reuse the OK and End button handlers.
            BabelContext.Navigator.EnterHandler = OkClicked;
            BabelContext.Navigator.EscapeHandler = CancelClicked;
            this.view.Show();
        }
        protected override void TasksOnInitialization()
        {
            // Runs only when the pallet's barcode differs from the session barcode, and moves the
            // pallet to the session barcode through the ChangeBarcode workflow.
            if (pallet != null && !pallet.Barcode.Equals(session.Barcode))
            {
                // Saved before the workflow runs so that a failed change can be rolled back.
                string oldBarcode = pallet.Barcode;
                try
                {
                    ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
                    ChangeBarcode wfe = new ChangeBarcode(operation, pallet, session.Barcode);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(wfe);
                    controller.Process(false);
                }
                catch (BarcodeChangeFailedException)
                {
                    // On a rejected change the old barcode is written back to the pallet, the
                    // session and the view, so all three match again.
                    pallet.Barcode = session.Barcode = view.Barcode = oldBarcode;
                }
                catch (Exception ex)
                {
                    BabelContext.Dialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                }
            }
        }
        /// <summary>
        /// Place the scanned barcode into the active field.
        /// </summary>
        /// <param name="barcode">Scanned barcode</param>
        protected override void BarcodeScanned(string barcode)
        {
            // Scanned input goes to the first of these that applies: focused container number,
            // focused customer number, then material number if the product field is enabled.
            // Otherwise the scan is dropped.
            if (view.ContainerNumberFocused)
            {
                view.ContainerNumber = barcode;
            }
            else if (view.CustomerNumberFocused)
            {
                view.CustomerNumber = barcode;
            }
            else if (view.ProductEnabled)
            {
                view.MaterialNumber = barcode;
            }

            // The scanner is switched back on after every scan, whether or not a field took the
            // value.
            SetScanner(true);
        }
        private void InitData()
        {
            pallet = session.ScannedPallet;

            // Without a scanned pallet the screen cannot work, so the user is sent back a step and
            // the pending barcode sync is cancelled.
            if (pallet == null)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedPallet is null");
                requiresTasksOnInitialization = false;
                BabelContext.Navigator.HistoryStepBack();
                return;
            }

            view.Barcode = session.Barcode;
            view.ContainerNumber = pallet.ContainerNumb;
            view.MaxCylinderQuantity = pallet.MaxCylinderQuantity;
            view.CustomerNumber = pallet.CustomerNumber;
            view.OriginCode = pallet.OriginCode;
            view.OriginCodeVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode);
            view.CustomerVisible = true;
            // The customer field is hidden only when all four conditions hold: pallet not
            // customer-owned, empty product set, container already has an id, and the user
            // parameter inactive.
            if (!pallet.IsCustomerOwned && pallet.EmptyProduct != null &&
                !pallet.ContainerId.Equals(string.Empty)
                && !session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
            {
                view.CustomerVisible = false;
            }

            ProductDescription description = null;
            // The product field is locked only when CanEditProduct is false and both the empty and
            // the full product exist, have container type "03" and are container products. Any
            // other combination leaves it editable.
            view.ProductEnabled = CanEditProduct(pallet) || pallet.EmptyProduct == null ||
                                 !pallet.EmptyProduct.ContainerType.Equals("03") ||
                                 !pallet.EmptyProduct.IsContainerProduct ||
                                 pallet.FullProduct == null ||
                                 !pallet.FullProduct.ContainerType.Equals("03") ||
                                 !pallet.FullProduct.IsContainerProduct;

            if (pallet.EmptyProduct != null)
            {
                view.MaterialNumber = pallet.EmptyProduct.ProductNumber;
                description = pallet.EmptyProduct.GetProductDescription();
            }
            else
            {
                // When no empty product object is linked, the raw empty material number is shown
                // with a blank description.
                view.MaterialNumber = pallet.MatNrEmpty;
                view.ProductDescription = string.Empty;
            }
            if (description != null)
            {
                view.ProductDescription = description.Description;
            }
        }
        protected void OkClicked()
        {
            try
            {
                if (CheckPallet())
                {
                    // A pallet with a temporary barcode goes to the change-barcode view before
                    // anything is saved.
                    if (session.BarcodeFormatter.IsBarcodeTemporary(pallet))
                    {
                        Navigate("mdmChangeBarcodeView");
                        return;
                    }
                    if (pallet.PropertyChanged)
                    {
                        // Only book sap GR for a new pallet.
                        bool bookGR = pallet.ContainerId.Equals(string.Empty) && pallet.BookSapGoodsReceipt;

                        // If the save fails the user stays on the screen, and the template,
                        // mapping and navigation steps are skipped.
                        if (session.SaveContainer(pallet))
                        {
                            // Cleared after a successful save, so pressing OK again without edits
                            // does not save a second time.
                            pallet.PropertyChanged = false;
                            if (bookGR)
                            {
                                try
                                {
                                    ContainerMdmBookSapGoodsReceiptOperation operation = new ContainerMdmBookSapGoodsReceiptOperation();
                                    ContainerMdmBookSapGoodsReceipt workflowElement = new ContainerMdmBookSapGoodsReceipt(operation, pallet);
                                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(workflowElement);
                                    controller.Process();
                                }
                                catch
                                {
                                    log.Debug("Exception during SAP MDM GI booking");
                                }
                            }
                        }
                        else
                        {
                            view.SetInputFocus();
                            return;
                        }
                    }
                    // The saved pallet becomes the session's template container before the mapping
                    // question and the navigation.
                    session.TemplateContainer = pallet;
                    if (session.ScannedTemporaryContainer != null)
                    {
                        // When a temporary container was scanned, the user decides whether to map
                        // it to the scanned container. Answering No falls through to normal back
                        // navigation.
                        BabelDialogResult res = BabelContext.Dialog.Show(
                            string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"),
                                          session.ScannedTemporaryContainer.Barcode,
                                          session.ScannedContainer.Barcode),
                            session.ScannedTemporaryContainer.Barcode, BabelMessageBoxButtons.YesNo);
                        if (res.Equals(BabelDialogResult.Yes))
                        {

                            MapContainerOperation operation = new MapContainerOperation();
                            MapContainer wfe = new MapContainer(operation, 
                                                                session.ScannedTemporaryContainer, 
                                                                session.ScannedContainer);
                            IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(wfe);
                            try
                            {
                                controller.Process(false);
                            }
                            catch (ActionAbortedException)
                            {
                                return;
                            }
                            Navigate("mdmChangeBarcodeView");
                            return;
                        }
                    }
                    // Goes back to a marked return point if one is set, otherwise one step back in
                    // history.
                    if (BabelContext.Navigator.HasReturnMark())
                    {
                        BabelContext.Navigator.BackToLastMark();
                    }
                    else
                    {
                        BabelContext.Navigator.HistoryStepBack();
                    }
                }
                else
                {
                    view.SetInputFocus();
                    return;
                }
            }
            catch (GotoMdmException)
            {
                return;
            }
        }
        protected void ChangeBarcodeClicked()
        {
            try
            {
                // The pallet is validated and updated from the view before the barcode can be
                // changed.
                if (CheckPallet())
                {
                    Navigate("mdmChangeBarcodeView");
                }
                else
                {
                    view.SetInputFocus();
                }
            }
            catch (GotoMdmException)
            {
                return;
            }
        }
        protected void MaintainMessageClicked()
        {
            if (!pallet.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmContainerMessagesView");
            }
        }
        protected void ProductNoChanged()
        {
            // The product is looked up from the typed material number; an unknown number clears
            // the description.
            Product p = session.GetProduct(view.MaterialNumber);
            ProductDescription description = null;
            if (p != null)
            {
                description = p.GetProductDescription();
            }
            if (description != null)
            {
                view.ProductDescription = description.Description;
            }
            else
            {
                view.ProductDescription = string.Empty;
            }
            // Assigned even when the lookup returned null, so an unknown number also clears the
            // pallet's empty product.
            pallet.EmptyProduct = p;
        }
        /// <summary>
        /// Validates informations of pallet.
        /// </summary>
        /// <returns>Returns true, if pallet is valid.</returns>
        protected bool CheckPallet()
        {
            // Copies every edited field into the pallet before validation. The container number is
            // upper-cased, so "ab12" is stored as "AB12".
            pallet.ContainerNumb = view.ContainerNumber.ToUpper();
            pallet.MaxCylinderQuantity = view.MaxCylinderQuantity;
            pallet.CustomerNumber = view.CustomerNumber;
            pallet.Barcode = view.Barcode;
            pallet.OriginCode = view.OriginCode;

            // Resolves the entered material number onto the pallet's product references.
            ProductUtil.Instance.FindProductMapping(view.MaterialNumber, pallet);

            ResetTempBCFlag(pallet);

            IValidator validator = ValidatorFactory.Instance.GetValidator(pallet);
            validator.Validate(Transactions.MasterdataMaintenance);
            // Errors are passed to ErrorsHandled with the scanned deliverable as context when one
            // exists, otherwise this action. The check fails only when errors exist and
            // ErrorsHandled returns false.
            if (validator.HasErrors && !ErrorsHandled((session.ScannedDeliverable == null ? this : (object) session.ScannedDeliverable), validator.Errors, Transactions.MasterdataMaintenance, pallet))
            {
                return false;
            }
            return true;
        }
        protected void SearchCustomerClicked()
        {
            try
            {
                SearchCustomerOperation operation = new SearchCustomerOperation();
                // Searches customers starting from the number currently in the field, with "WE"
                // passed as the search type.
                ICommand wfe = new SearchCustomer(operation, view.CustomerNumber, "WE");
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(wfe);
                controller.Process();
            }
            catch (ActionAbortedException)
            {
                // A cancelled or aborted search leaves the customer field as it was.
                view.SetInputFocus();
                return;
            }
            // On success the result is read from the session, where the search workflow leaves it.
            view.CustomerNumber = session.FoundCustomerNumber;
        }

        protected void WorkInfoClicked()
        {
            
                // Processing info is offered only for pallets with a container id.
                if (!pallet.ContainerId.Equals(string.Empty))
                {
                    Navigate("mdmShowProcessingInfoView");
                }
            
        }
    }
}
