/*
 * Scans containers and untracked products into a delivery or a claim and keeps the item list and
 * delivered total of the view up to date. Perform wires the view's labels and its OK, Enter and
 * Escape handlers, then picks the delivery from the session. Each scan, whether from the scanner
 * or typed, goes through OkClicked. OkClicked runs the ContainerScanned workflow and then acts on
 * whichever of the session's ScannedContainer or ScannedUntracked it produced, either delivering
 * the container or navigating away. InitData rebuilds the list after each scan. The view, the
 * delivery and the item type are shared by all members, so Perform has to run before any handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Action {

    /// <summary>
    /// Base class for the actions to fill containers into deliverables.
    /// </summary>
    /// <since>2006-12-05</since>
    public abstract class ADeliverHandlerAction: AContainerAction  {

        #region private fields

        /// <summary>
        /// Set by Perform through an "as" cast of the view it receives, and dereferenced by nearly
        /// every other member.
        /// </summary>
        private IDeliveryHandlerView view;
        /// <summary>
        /// Taken from the session in Perform: the selected claim when the item type is Claim,
        /// otherwise the selected delivery. InitData, OkClicked and ContainerIsAlreadyProcessed all
        /// read it.
        /// </summary>
        private BO.Delivery delivery;

        #endregion

        #region (mandatory) BabelAction implementation

        #region Navigate

        /// <summary>
        /// The scanner is switched off before leaving, so the next view starts with scanning
        /// disabled; InitData is what turns it back on for this action.
        /// </summary>
        public override void Navigate(string nextView) {
            this.SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        #endregion

        #region Perform

        protected IDeliveryHandlerView View {
            get { return view; }
            set { view = value; }
        }

        /// <summary>
        /// Decides which delivery items InitData lists, which online transaction OkClicked
        /// validates against, and whether Perform uses the claim. Because Perform reads it, a
        /// subclass must set it before Perform runs; it defaults to AnyDeliver.
        /// </summary>
        protected DeliveryItemType DeliveryItemType {
            get { return this.deliveryItemType; }
            set { this.deliveryItemType = value; }
        }

        private DeliveryItemType deliveryItemType = DeliveryItemType.AnyDeliver;

        /// <summary>
        /// When true, the next call to ShowNoContainerFoundInfo or ShowNoContainerFoundDialog shows
        /// nothing; both calls clear it, so it suppresses a single dialog only.
        /// </summary>
        protected bool unknownContainerDialogShown;

        public override void Perform(IBabelView view) {
            this.view = view as IDeliveryHandlerView;
            BabelContext.Navigator.ActionText = this.manager.GetString("MODHEAD_DELIVERY_SCAN");
            this.view.BarcodeLabelText = this.manager.GetString("BARCODE");
            this.view.DeliveryNoLabelText = this.manager.GetString("CUSTOMERDETAILS_LABEL_DELIVERY");
            this.view.OkButtonText = this.manager.GetString("OK");
            this.view.ScannedQuantityLabelText = this.manager.GetString("QUANTITY") + (":");
            this.view.ScannedQuantityValueLabelText = string.Empty;

            // The OK handler is attached only when the view has none, so calling Perform again on
            // the same view does not chain OkClicked twice; Combine with a null first argument
            // simply yields the new delegate.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked = (ButtonClicked)Delegate.Combine(this.view.OkButtonClicked, new ButtonClicked(this.OkClicked));
            }

            // Enter acts like the OK button and Escape like cancel, so keyboard and button input
            // reach the same methods.
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);
            
            // Depending on delivery item type
            this.delivery = session.SelectedDelivery;

            // Claims are kept in a separate session slot, so for the Claim item type the selected
            // delivery is replaced here.
            if (this.deliveryItemType.Equals(DeliveryItemType.Claim)) {
                this.delivery = session.SelectedClaim;
            }

            // default
            this.view.DeliveryNumber = string.Empty;

            if (this.delivery != null) {

                // For a delivery not yet saved, the number field is reused to show the complete
                // weight and its label is changed to match; only existing deliveries show their
                // number.
                if (this.delivery.IsNew) {
                    this.view.DeliveryNoLabelText = this.manager.GetString("COMPLETE_WEIGHT");
                    this.view.DeliveryNumber = this.delivery.GetCompleteWeight().ToString();
                }
                else {
                    this.view.DeliveryNoLabelText = this.manager.GetString("CUSTOMERDETAILS_LABEL_DELIVERY");
                    this.view.DeliveryNumber = this.delivery.Number;
                }
            }

            // The view opens with an empty barcode field that already has focus, ready for the
            // first scan.
            this.view.Barcode = string.Empty;
            this.view.SetInputFocus();
            this.view.Show();
        }

        /// <summary>
        /// Adds columns to the product list
        /// </summary>
        /// <param name="trans"></param>
        protected void InitColumns(ProductListTransaction trans) {
            // Column layout comes from the user's product list config for the given transaction;
            // when there is none the columns are left unchanged.
            ProductListConfig plist = session.User.GetProductListConfig(trans);
            if (plist != null) {
                this.view.InitProductListColumns(plist.Columns, plist.ItemInfo.Equals("X"), BabelContext.HardwareType.LargeScreen, true, plist.SortingTypeInt, plist.ExtraloadTypeInt, plist.BoldTextBool, false);
            }

            // Clicking a column fills the barcode field only when the MATNR_FROM_PRODUCTLIST
            // parameter is active; otherwise both handlers are cleared with null.
            if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST")) {
                this.view.SetHandler(new ProductListColumnClick(this.ColumnClick), null);
            }
            else {
                this.view.SetHandler(null, null);
            }
        }

        /// <summary>
        /// Handler callback for a column click in the product list
        /// </summary>
        /// <param name="selectedMaterialNumber"></param>
        public void ColumnClick(string selectedMaterialNumber) {
            // The material number is only placed in the barcode field and not submitted; the user
            // still has to press OK or Enter.
            this.view.Barcode = selectedMaterialNumber;
            this.view.SetInputFocus();
        }

        protected virtual void SetColumnTitles() {
            this.view.SetListHeader(ProductListColumnType.Description, manager.GetString("PRODUCT"));
            this.view.SetListHeader(ProductListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            this.view.SetListHeader(ProductListColumnType.ActualQuantity, manager.GetString("DELIVERYDETAILS_LABEL_DELIVERED"));
            this.view.SetListHeader(ProductListColumnType.OrderedQuantity, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
            this.view.SetListHeader(ProductListColumnType.SalesUnit, manager.GetString("UNIT"));
            this.view.SetListHeader(ProductListColumnType.Status, manager.GetString("STATUS"));
            this.view.SetListHeader(ProductListColumnType.Volume, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            this.view.SetListHeader(ProductListColumnType.VolumeUnit, manager.GetString("LABEL_UNIT"));
            this.view.SetListHeader(ProductListColumnType.ItemType, manager.GetString("ITEM_TYPE"));
            this.view.SetListHeader(ProductListColumnType.StorageLocation, manager.GetString("STORAGE_LOCATION"));
            this.view.SetListHeader(ProductListColumnType.StockType, manager.GetString("STOCK_TYPE"));
            this.view.SetListHeader(ProductListColumnType.SalesOrder, manager.GetString("OBJECT_SD_ORDER"));
            this.view.SetListHeader(ProductListColumnType.SalesOrderItem, manager.GetString("OBJECT_SD_ORDER_ITEM"));
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <since>2004-09-14</since>
        protected virtual void InitData() {
            // Any pending untracked scan is added to the delivery first, so the list built
            // afterwards already contains the new position. An ActionAbortedException is ignored
            // without a log entry, other failures are logged, and the list is refreshed either
            // way.
            int quantity = 0;

            List<IProductItem> deliveryItems = new List<IProductItem>();

            // Enable the scan interface
            this.SetScanner(true);

            // add scanned untracked to deliverable, latest for showing new position in increasing order
            try {
                AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
                AddUntracked2Deliverable command = new AddUntracked2Deliverable(operation, this.delivery, session.ScannedUntracked, this.deliveryItemType, false);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);
            }
            catch (ActionAbortedException) {
            }
            catch (Exception e) {
                log.Error("ADeliverHandlerAction - InitData", e);
            }

            // Only items that fit the current item type and online state are listed and counted.
            // If QuantityDelivered has a fractional part, the cast truncates each item before
            // summing, so 1.5 and 2.5 give 3, not 4.
            foreach (DeliveryItem item in this.delivery.Items) {
                if (item.IsFittingItemType(this.deliveryItemType, session.BabelIsOnline)) {
                    deliveryItems.Add(item);
                    quantity += (int)item.QuantityDelivered;
                }
            }

            // Scans change the weight of a new delivery, so the weight shown in the number field
            // is recomputed on every refresh.
            if (this.delivery.IsNew) {
                this.view.DeliveryNumber = this.delivery.GetCompleteWeight().ToString();
            }

            this.view.SetDeliveryItems(deliveryItems);
            this.view.ScannedQuantityValueLabelText = quantity.ToString();
            this.view.SetInputFocus();

            // Disable user input generated by the UI
            this.view.BlockUserInput();
        }
        #endregion

        #endregion

        #region BarcodeScanned

        /// <summary>
        /// Hardware scans go through the same path as typed input: the code is put into the field
        /// and handled as an OK click.
        /// </summary>
        protected override void BarcodeScanned(string barcode) {
            this.view.Barcode = barcode;
            this.OkClicked();
        }

        #endregion

        #region OkClicked
        
        /// <summary>
        /// Fills barcode into deliverable if possible.
        /// i.e. add scanned container / delivery contains requested material.
        /// </summary>
        /// <since>2005-10-26</since>
        protected virtual void OkClicked() {

            try {
                
                // Offline, returns and claims use the Offline container type for the lookup;
                // everything else uses None. The last argument of ContainerScanned is true
                // whenever the user's ALLOW_UNTRACKED_TRACKED_EMPTY parameter has any non-empty
                // value.
                ContainerType offlineType = ContainerType.None;
                if (!session.BabelIsOnline) {
                    if (this.deliveryItemType.Equals(DeliveryItemType.AnyReturn) || this.deliveryItemType.Equals(DeliveryItemType.Claim)) {
                        offlineType = ContainerType.Offline;
                    }
                }
                ContainerScannedOperation operation = new ContainerScannedOperation();
                ICommand command = new ContainerScanned(operation, this.view.Barcode, offlineType, string.Empty, false, !session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty));
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                // The workflow leaves its result in the session. The branches below check
                // ScannedContainer first and only then ScannedUntracked; when neither is set,
                // control falls through to the reset at the end.
                controller.Process(false);

                // Handle the scanned container
                if (session.ScannedContainer != null) {

                    // A full cylinder cannot be delivered to a  QI materialor a quality inspection material on a claim
                    if (session.ScannedContainer.StockType.Equals("2")
                        && !this.delivery.IsStock
                        && !this.delivery.IsStockCC
                        && !delivery.IsComponent)
                    {
                        // Rejection happens only when the container's stock type is "2" and the
                        // delivery is none of IsStock, IsStockCC or IsComponent. The barcode is
                        // cleared and the list rebuilt without delivering anything.
                        BabelContext.Dialog.Show(manager.GetString("ERROR_CONTAINER_NEEDS_QUALITIY_INSPECTION"));
                        this.view.Barcode = string.Empty;
                        this.InitData();
                        return;
                    }

                    // Set empty by force
                    if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) && session.ScannedContainer.PickingNumber.Equals(string.Empty)) {
                        // This applies only to AnyReturn with an empty picking number, and it
                        // changes the session's container object before validation and delivery
                        // see it.
                        session.ScannedContainer.Status = "01";
                    }
                  
                    // Do the online validation
                    if (session.BabelIsOnline) {
                        offlineType = ContainerType.None;
                        Transactions transation = Transactions.OnlineDelivery;
                        // For example, a Claim validates against OnlineDeliveryClaim and AnyReturn
                        // against OnlineDeliveryReturn; every other item type uses OnlineDelivery.
                        switch (this.deliveryItemType) {
                            case DeliveryItemType.Claim:
                                transation = Transactions.OnlineDeliveryClaim;
                                break;

                            case DeliveryItemType.AnyReturn:
                                transation = Transactions.OnlineDeliveryReturn;
                                break;

                            default:
                                transation = Transactions.OnlineDelivery;
                                break;
                        }
                        // Validation runs only while online. If the errors are not handled, the
                        // scan is dropped and the view is reset. GotoMdmException returns at once,
                        // leaving the barcode and list as they are.
                        IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                        validator.Validate(transation);

                        if (validator.HasErrors) {

                            try {
                                if (!ErrorsHandled(this.delivery, validator.Errors, transation, session.ScannedContainer)) {
                                    this.view.Barcode = string.Empty;
                                    this.view.SetInputFocus();
                                    InitData();
                                    return;
                                }
                            }
                            catch (GotoMdmException) {
                                return;
                            }
                        }
                    }

                    try {
                        // The action itself is handed to the command together with the delivery,
                        // the container and the item type.
                        DeliverContainerOperation operation2 = new DeliverContainerOperation();
                        command = new DeliverContainer(operation2, this.delivery, session.ScannedContainer, this.deliveryItemType, this);
                        controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);
                    }
                    catch (PalletisedContainerScannedException e) {
                        // Only GoPalletise leaves this view. It sets a navigator mark and starts a
                        // palletisation with the scanned container if it is a Pallet, otherwise
                        // with its Cylinder's Pallet, before switching views. Any other result
                        // falls through to the common reset.
                        switch (e.Result) {
                            case PalletDialogResult.GoPalletise:
                                BabelContext.Navigator.SetMark();
                                session.Palletisation = new Palletisation(session.ScannedContainer as Pallet ?? (session.ScannedContainer as Cylinder).Pallet);
                                session.DeliveryToProcess = session.SelectedDelivery;
                                this.Navigate("palletScanCylindersView");
                                return;

                            default:
                                break;
                        }
                    }
                    catch (GotoMdmException) {
                        // Master data handling has taken over, so the view is not reset here.
                        return;
                    }

                }

                // Handle Untracked
                else if (session.ScannedUntracked != null) {
                    // Return and product is full, try to get its empty
                    if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) && session.ScannedUntracked.Product.IsFull) {
                        // For a full product on a return, the product mapper's empty counterpart
                        // replaces the scanned product. When the mapper returns an empty string or
                        // the product lookup returns null, the full product stays.
                        string emptyProduct = string.Empty;
                        emptyProduct = session.ProductMapper.GetEmpty(session.ScannedUntracked.ProductNumber);
                        if (!emptyProduct.Equals(string.Empty)) {
                            Product scannedEmptyProduct = session.GetProduct(emptyProduct);
                            if (scannedEmptyProduct != null) {
                                session.ScannedUntracked = new MassProduct(scannedEmptyProduct);
                            }
                        }

                        // Example: a full product with a mapped empty becomes that empty and
                        // continues to quantity entry. One without a mapping is still full here,
                        // so an error naming its number and description is shown and the user
                        // stays, with the scanner re-enabled.
                        if (session.ScannedUntracked.Product.IsFull) {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_RETURN_PRODUCT_IS_FULL"), session.ScannedUntracked.Product.ProductNumber, session.ScannedUntracked.Product.GetProductDescription().Description));
                            this.view.Barcode = string.Empty;
                            this.view.SetInputFocus();
                            this.SetScanner(true);
                            return;
                        }
                    }

                    // Untracked products always finish by going to quantity entry, which skips the
                    // reset below. Navigate also switches the scanner off.
                    this.Navigate("glEnterQuantityView");
                    return;
                }
            }
            catch (WrongContainerStateException) {
                // up to the controller how to treat this (because it knows the context)
            }
            catch (NoContainerFoundException) {
                // Rethrown before the generic catch can log it; the exception leaves OkClicked and
                // the reset at the end is skipped.
                throw;
                // forward to MDM
            }
            catch (ContainerNotNeededException) {
                // The container is not needed, so the user goes to pick a product instead, and the
                // reset is skipped.
                this.Navigate("deliverySelectProductView");
                return;
            }
            catch (LegacyMappingException) {
                // Rethrown so the caller can handle it; like NoContainerFoundException, it skips
                // the reset.
                throw;
                // show dialog in action invoking the controller.
            }
            catch (WasConnectionErrorException) {
                // no message, errors already popped up.
            }
            catch (EmptyBarcodeException ex) {
                // An empty barcode leads to master data maintenance only when online and the user
                // holds that transaction. Otherwise it falls through to the reset without any
                // message.
                if (session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)) {
                    BabelContext.Navigator.SetMark();
                    log.Debug("ADeliverHandlerAction - OkClicked", ex);
                    this.Navigate("mdmSelectContainerTypeView");
                    return;
                }
            }
            catch (InvalidBarcodeException ex) {
                // Unlike the other errors, an invalid barcode shows its message and clears the
                // field but does not rebuild the list.
                BabelContext.Dialog.Show(ex.Message);
                this.view.Barcode = string.Empty;
                this.view.SetInputFocus();
                return;
            }
            catch (Exception e) {
                // Anything else is logged and then treated like a finished scan by the reset
                // below.
                log.Error("ADeliverHandlerAction - OkClicked", e);
            }

            //reset scanner (remove input)
            this.view.Barcode = string.Empty;
            this.view.SetInputFocus();

            // Reached after a successful delivery and after the swallowed exceptions. InitData
            // also re-enables the scanner and adds any pending untracked product.
            this.InitData();
        }

        #endregion

        #region CancelClicked

        /// <summary>
        /// Ask user if he really wants to cancel current transaction or not
        /// Re-read delivery data from PMU
        /// Show main delivery dialog
        /// </summary>
        /// <since>2005-10-20</since>
        public override void CancelClicked() {

            // Answering No leaves everything untouched. On Yes, the delivery is re-read before the
            // base cancel runs; if the re-read throws, the error is logged, the base cancel is
            // skipped and the user stays on this view.
            BabelDialogResult answer = BabelContext.Dialog.Show(this.manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
            if (answer.Equals(BabelDialogResult.No)) {
                return;
            }

            try {
                // Sync back with the database since we left the transaction
                ReReadDeliveryOperation operation = new ReReadDeliveryOperation();
                ReReadDelivery command = new ReReadDelivery(operation);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);

                base.CancelClicked();
            }
            catch (Exception e) {
                log.Error("ADeliverHandlerAction - CancelClicked", e);
            }
        }

        #endregion

        #region SaveClicked

        /// <summary>
        /// Sync the delivery, remove the eSign
        /// </summary>
        /// <since>2005-09-28</since>
        protected virtual void SaveClicked() {
            try {
                // Remove eSign for delivery if necessary
                if (PersistenceConnection.Instance.UndoRequiresEDeliveryDeletion && BabelContext.ESignFactory.DeleteSignature(session.SelectedDelivery.Number)) {
                    BabelContext.Dialog.Show(this.manager.GetString("DIALOG_ESIGN_DELETED"));
                }

                // Sync the delivery to the PMU database
                SyncDeliveryOperation operation = new SyncDeliveryOperation();
                SyncDelivery command = new SyncDelivery(operation, session.SelectedDelivery, this.deliveryItemType);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                // Navigation to the main view happens only if the sync does not throw; on failure
                // the error is logged and the view stays open.
                controller.Process();

                // Navigate back to the deliver main view
                Navigate("deliveryMainView");
            }
            catch (Exception e) {
                log.Error("DeliveryDeliverContainersAction - SaveClicked", e);
            }
        }


        #endregion

        #region errors handled

        /// <summary>
        /// Offline, every validation error counts as handled and true is returned, so delivery
        /// would go ahead. Online, the base implementation decides. OkClicked calls it only inside
        /// its online branch.
        /// </summary>
        public bool ErrorsHandled(object reference, Hashtable errors, Transactions transaction, BO.IContainer container) {

            if (!session.BabelIsOnline) {
                return true;
            }
            return base.ErrorsHandled(reference, errors, transaction, container);
        }

        #endregion errors handled

        #region show no container found info

        /// <summary>
        /// The missing-container message with the barcode appears unless the container was already
        /// processed or the suppression flag is set, and the flag is cleared either way.
        /// </summary>
        protected void ShowNoContainerFoundInfo(BO.IContainer container) {

            if (!this.ContainerIsAlreadyProcessed(container) && !unknownContainerDialogShown) {
                BabelContext.Dialog.Show(string.Format(this.manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), container.Barcode));
            }

            unknownContainerDialogShown = false;
        }

        /// <summary>
        /// The result is Yes whenever no dialog is shown. A batch or split valuation product shows
        /// the message and returns Product. Otherwise, with OFFLINE_ASK_UNKNOWN_PRODUCT active, the
        /// user answers a yes/no question naming the selected product, and without it the result is
        /// Yes with no dialog.
        /// </summary>
        protected BabelDialogResult ShowNoContainerFoundDialog(BO.IContainer container) {

            BabelDialogResult answer = BabelDialogResult.Yes;

            if (!this.ContainerIsAlreadyProcessed(container) && !unknownContainerDialogShown) {

                if (session.SelectedProduct != null && session.SelectedProduct.IsBatchOrSplitValuation) {
                    BabelContext.Dialog.Show(string.Format(this.manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), container.Barcode));
                    answer = BabelDialogResult.Product;
                }
                else {
                    answer = session.User.ParameterActive("OFFLINE_ASK_UNKNOWN_PRODUCT") ? BabelContext.Dialog.Show(
                        string.Format(this.manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), container.Barcode) + " " +
                        string.Format(this.manager.GetString("QUESTION_RETURN_UNKNOWN_WITH_SET_PRODUCT"), session.SelectedProduct.ProductNumber, session.SelectedProduct.GetProductDescription().Description),
                        string.Empty,
                        BabelMessageBoxButtons.YesNo) : BabelDialogResult.Yes;
                }
            }

            unknownContainerDialogShown = false;

            return answer;
        }

        #endregion

        #region container already processed

        /// <summary>
        /// The helper is chosen from the item type, the delivery and the container; the result is
        /// true if the container counts as either already delivered or already processed.
        /// </summary>
        protected bool ContainerIsAlreadyProcessed(BO.IContainer container) {

            IDeliveringHelper helper = DeliveringHelperFactory.GetInstance(DeliveryItemType, delivery, container);
            return helper.ContainerIsAlreadyDelivered() || helper.ContainerIsAlreadyProcessed();
        }

        #endregion
    }
}
