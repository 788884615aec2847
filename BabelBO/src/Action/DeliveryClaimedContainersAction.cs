using Vallalor.Babel.BO;

namespace Vallalor.Babel.Action
{
    using System;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Validating;
    using Vallalor.Babel.Validating.Validators;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Workflow.Operation.Exceptions;

    /// <summary>
    /// Action to scan claimed containers
    /// </summary>
    public class DeliveryClaimedContainersAction : ADeliverHandlerAction
    {
        /// <summary>
        /// Reference to the view
        /// </summary>
        private IDeliveryClaimedContainersView view;

        /// <summary>
        /// contains the scanned claim data
        /// </summary>
        private ClaimData claimData;

        /// <summary>
        /// indicates if claim label has to be set
        /// </summary>
        private bool setClaimLabel;

        /// <summary>
        /// holds a not assigned container wether scanned and not found
        /// </summary>
        private IContainer unknownContainer;

        /// <summary>
        /// defines if this is an unknown container
        /// </summary>
        private bool unknownContainerScanned;

        #region AAction implementation

        /// <see cref="AAction.Navigate"/>
        public override void Navigate(string nextView)
        {
            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        /// <see cref="IAction.Perform"/>
        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliveryClaimedContainersView;
            // The item type must be set before base.Perform, because the base class presumably
            // registers its handlers against it.
            DeliveryItemType = DeliveryItemType.Claim;
            // decide if to set claim label or not
            setClaimLabel = ((session.SelectedClaim).RequiresClaimLabel(session.User));

            // set event handlers
            base.Perform(this.view);

            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_CLAIMS_SCAN");
            this.view.BarcodeMode = true;

            // this transaction can be undone
            session.SelectedClaim.Add2UndoTransaction();

            this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ChangeProductButtonText = manager.GetString("CHANGE_CONTAINER_PRODUCT");
            this.view.PrintButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");

            // set event handlers
            if (this.view.SaveButtonClicked == null)
            {
                // Handlers are attached only on the first Perform. Later calls of Perform on the
                // same view would otherwise register duplicates.
                this.view.SaveButtonClicked
                    += new ButtonClicked(SaveClicked);

                this.view.CancelButtonClicked
                    += new ButtonClicked(CancelClicked);

                this.view.PrintButtonClicked
                    += new ButtonClicked(PrintClicked);

                this.view.SelectProductButtonClicked
                    += new ButtonClicked(SelectProductClicked);

                // prepare grid
                InitColumns(ProductListTransaction.DeliveryClaim);
            }

            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.EscapeHandler
                = new EscapeActionHandler(CancelClicked);

            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.EnterHandler
                = new EnterActionHandler(OkClicked);


            // initialise view data            
            this.view.Barcode = string.Empty;

            // decide if print button can be enabled
            this.view.PrintEnabled = !session.SelectedDelivery.IsStock &&
                               !session.SelectedDelivery.IsStockCC &&
                               !session.SelectedDelivery.IsGmDelivery &&
                               !session.SelectedDelivery.IsClaim;

            // The list is shown at reduced size to leave room for the barcode field.
            this.view.ProductListFullSize = false;

            SetColumnTitles(); // set columns title in product list
        }
        #endregion

        #region private implementation

        protected override void TasksOnInitialization()
        {
            // Initialisation goes through InitData. This is where the product selected for an
            // unknown container is processed after navigating back.
            InitData();
        }

        /// <see cref="ADeliverHandlerAction.InitData"/>
        protected override void InitData()
        {
            // Changing the product is possible only after a product has been selected.
            view.ChangeProductEnabled = (session.SelectedProduct != null);

            if (unknownContainerScanned)
            {
                // get a full or empty product from the container
                Product product = session.SelectedProduct;
                // A null product means the product selection was cancelled. The unknown container
                // is then dropped, and only the base data is refreshed.
                if (product != null)
                {
                    // first try to map the product for future legacy mapping in case of exchange
                    ProductMapper productMapper = session.ProductMapper;

                    // check which product is full and which is empty
                    Product fullProduct = (product.IsFull) ? product :
                                                              session.GetProduct(productMapper.GetFull(product.ProductNumber));
                    // The scanned product is either the full or the empty side. The other side
                    // comes from the mapper, so a full product derives its empty and an empty
                    // product its full.
                    Product emptyProduct = (product.IsFull) ? session.GetProduct(productMapper.GetEmpty(product.ProductNumber)) :
                                                             product;

                    // in case of an empty cylinder legacy mapping
                    // the full product may still be empty, so use the given product as full product
                    if (fullProduct == null)
                    {
                        // If no full product can be mapped, the empty product serves for both
                        // sides, so the container always has a full product.
                        fullProduct = emptyProduct;
                    }

                    // create an unknown container from the products
                    unknownContainer = ContainerCreator.GetContainer(fullProduct, emptyProduct, session.Barcode, session.SelectedClaim, true);

                    // if batch product, we alse have to set the batch number scanned in 'IBarcodeObservable'
                    if (product.IsBatchOrSplitValuation)
                    {
                        ((IBatchable)unknownContainer).BatchNumber = session.BatchNumber;
                    }

                    // show disptach dialog
                    BabelDialogResult res = ShowNoContainerFoundDialog(unknownContainer);

                    // no navitagte to the product classes and products
                    if (!res.Equals(BabelDialogResult.Yes))
                    {
                        // "No" clears the selection. Any other answer except "Yes" keeps it, so
                        // the next pass offers the same product again.
                        if (res.Equals(BabelDialogResult.No))
                        {
                            // cancel product choice
                            session.SelectedProduct = null;
                        }

                        // tell no action required for ClaimCC
                        this.unknownContainerDialogShown = true;

                        // navigate until the user selects a product
                        Navigate("deliverySelectProductClassView");
                        // The return is needed so that the unknownContainerScanned flag stays set
                        // for the pass back from product selection.
                        return;
                    }
                    else
                    {
                        // deliver the unknown container
                        // here, but only if a label needs not t be scanned
                        if (!setClaimLabel || ContainerIsAlreadyProcessed(unknownContainer))
                        {
                            // Without a label requirement, or when the container is already
                            // processed, delivery happens right away. Otherwise the label scan
                            // that follows delivers it.
                            try
                            {
                                // obtain workflow
                                DeliverContainerOperation deliverOperation = new DeliverContainerOperation();

                                ICommand command = new DeliverContainer(deliverOperation,
                                    session.SelectedClaim,
                                    unknownContainer,
                                    DeliveryItemType.Claim,
                                    this);

                                IWorkflowController controller = Vallalor.Babel.BabelAppContext.
                                    BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                                // do not handle claim data for deliver unknown container                               
                                // there is no need to set them here
                                controller.Process(false);
                            }
                            catch (Exception e)
                            {
                                // Errors are only logged, and the unknown container is cleared
                                // regardless of the outcome.
                                log.Error("DeliveryClaimedContainersAction - InitData", e);
                            }
                            unknownContainer = null;
                        }
                        else // we need to get the label
                        {
                            // Turning barcode mode off makes the next OkClicked read the claim
                            // label. That pass picks up unknownContainer because the scanned
                            // container is null.
                            view.BarcodeMode = false;
                            view.BarcodeLabelText = manager.GetString("RETURNCLAIMS_CLAIMSCAN_LABEL");
                        }
                    }
                } // end default is product
            }
            // reset switch for scanning unknown container
            unknownContainerScanned = false;

            // init data after container selection
            // is done to get product specific products anyway
            base.InitData();
        }

        /// <see cref="ADeliverHandlerAction.OkClicked"/>
        protected override void OkClicked()
        {
            try
            {
                // In barcode mode a container is expected. Otherwise the input is the claim label
                // for the container that was scanned before.
                if (view.BarcodeMode)
                {
                    // a container or claim sticker must be scanned
                    claimData = new ClaimData();
                    // claimData is created here and read in label mode. A label scan without a
                    // previous container scan would therefore hit a null claimData.
                    claimData.Barcode = view.Barcode;

                    // obtain container data
                    ContainerScannedOperation operation = new ContainerScannedOperation();

                    ICommand command = new ContainerScanned(operation,
                        view.Barcode, ContainerType.Offline, string.Empty, false);

                    IWorkflowController controller = Vallalor.Babel.BabelAppContext.
                        BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                    // try to get container
                    controller.Process(false);

                    if (session.BabelIsOnline && session.ScannedContainer != null)
                    {
                        // Validate scanned Container
                        IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                        validator.Validate(Transaction.Transactions.OnlineDeliveryClaim);
                        if (validator.HasErrors)
                        {
                            try
                            {
                                // When the errors are not handled, the scan is discarded and the
                                // view is reset for input.
                                if (!ErrorsHandled(session.SelectedClaim, validator.Errors, Transaction.Transactions.OnlineDeliveryClaim, session.ScannedContainer))
                                {
                                    InitView4Input();
                                    return;
                                }
                            }
                            catch (GotoMdmException)
                            {
                                // do nothing the mdm is already set up and the dialog is navigated
                                return;
                            }
                        }
                    }

                    // here we are only for containers that do not need a label            
                    view.BarcodeMode = ((!RequiresClaimLabel(session.ScannedContainer)));

                    // Barcode mode staying on means no label is needed, so delivery happens right
                    // away.
                    if (view.BarcodeMode)
                    {
                        if (session.ScannedContainer != null)
                        {
                            try
                            {
                                // obtain workflow
                                DeliverContainerOperation deliverOperation = new DeliverContainerOperation();

                                command = new DeliverContainer(deliverOperation,
                                    session.SelectedClaim,
                                    session.ScannedContainer,
                                    DeliveryItemType.Claim,
                                    this);

                                // obtain workflow
                                controller = Vallalor.Babel.BabelAppContext.
                                BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                                // do not handle claim data for deliver unknown container                               
                                // there is no need to set them here
                                controller.Process(false);
                            }
                            catch (PalletisedContainerScannedException pcse)
                            {
                                // check result
                                PalletDialogResult palletDialogResult = pcse.Result;
                                if (palletDialogResult.Equals(PalletDialogResult.GoPalletise))
                                {
                                    // switch to palletise
                                    Vallalor.Babel.BabelAppContext.
                                        BabelContext.Navigator.SetMark();

                                    // A scanned cylinder is palletised through its own pallet,
                                    // while a scanned pallet is used directly.
                                    session.Palletisation
                                        = new Palletisation(session.ScannedContainer as Pallet == null ?
                                        (session.ScannedContainer as Cylinder).Pallet :
                                        session.ScannedContainer as Pallet);

                                    // now navigate
                                    Navigate("palletScanCylindersView");
                                    return;
                                }
                            }
                            catch (GotoMdmException)
                            {
                                // do nothing the mdm is already set up, navigating will happen by external
                                return;
                            }
                        }
                        else
                        {
                            // A null container means an untracked item was scanned instead.
                            if (session.ScannedUntracked != null)
                            {
                                // An untracked item is accepted as a claim only when its product
                                // is full or ERSA.
                                if (!session.ScannedUntracked.Product.IsFull && !session.ScannedUntracked.Product.IsErsa)
                                {
                                    string error = String.Format(manager.GetString("ERROR_CLAIM_PRODUCT_IS_EMPTY"),
                                        session.ScannedUntracked.Product.ProductNumber,
                                        session.ScannedUntracked.Product.GetProductDescription().Description);

                                    Vallalor.Babel.BabelAppContext.
                                        BabelContext.Dialog.Show(error);

                                    session.ScannedUntracked = null;

                                    InitView4Input();
                                    return;
                                }
                                else
                                {
                                    // untrackded needs amount
                                    Navigate("glEnterQuantityView");
                                    return;
                                }

                            }
                        }

                        // the unknown container was handled
                        // forej to hget it
                        InitData();

                    } // end barcode mode
                    else
                    {// switch to claim number scan
                        // The container stays in session.ScannedContainer until the label is
                        // scanned in the next pass.
                        view.BarcodeLabelText = manager.GetString("RETURNCLAIMS_CLAIMSCAN_LABEL");
                        SetScanner(true);
                    }// end else barcode mode
                }
                else
                {
                    // expect a claim sticker to be scanned
                    view.BarcodeLabelText = manager.GetString("BARCODE");
                    view.BarcodeMode = true;

                    // obtain container data
                    claimData.ClaimLabel = view.Barcode;

                    // A scanned container has priority. The unknown container built in InitData is
                    // used only when no scanned container exists.
                    IContainer containerToProcess = session.ScannedContainer;
                    if (containerToProcess == null)
                    {
                        containerToProcess = unknownContainer;
                    }

                    if (containerToProcess != null)
                    {
                        try
                        {
                            // obtain workflow
                            DeliverContainerOperation deliverOperation = new DeliverContainerOperation();

                            ICommand command = new DeliverContainer(deliverOperation,
                                session.SelectedClaim,
                                containerToProcess,
                                DeliveryItemType.Claim,
                                this);

                            IWorkflowController controller = Vallalor.Babel.BabelAppContext.
                                BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                            // do not handle claim data for deliver unknown container                               
                            // there is no need to set them here
                            controller.Process(false);

                        }
                        catch (PalletisedContainerScannedException pcse)
                        {
                            // check result
                            PalletDialogResult palletDialogResult = pcse.Result;
                            if (palletDialogResult.Equals(PalletDialogResult.GoPalletise))
                            {
                                // switch to palletise
                                Vallalor.Babel.BabelAppContext.
                                    BabelContext.Navigator.SetMark();

                                session.Palletisation
                                    = new Palletisation(session.ScannedContainer is Pallet ?
                                        (session.ScannedContainer as Pallet) : (session.ScannedContainer as Cylinder).Pallet);

                                // now navigate
                                Navigate("palletScanCylindersView");
                                return;
                            }
                        }
                        catch (GotoMdmException)
                        {
                            // do nothing the mdm is already set up and the dialog is navigated
                            return;
                        }

                        // The label is set on the container only after the deliver workflow has
                        // run. An exception that returns early never sets it.
                        if (containerToProcess is IBatchable)
                        {
                            (containerToProcess as IBatchable).ClaimLabel = claimData.ClaimLabel;
                        }
                    }
                    else
                    {
                        // product selected from MDM
                        if (session.ScannedUntracked != null)
                        {
                            Navigate("glEnterQuantityView");
                            return;
                        }
                    }
                    // init view and data
                    InitData();

                } // end else report mode

            }
            catch (NoContainerFoundException)
            {
                // The flag tells InitData to build an unknown container from the selected product,
                // either now or after navigating back.
                unknownContainerScanned = true;

                if (session.SelectedProduct != null)
                {
                    InitData();
                }
                else
                {
                    // navigate to container selection
                    string errorMessage = String.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"),
                        view.Barcode);

                    Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(errorMessage);

                    // The flag is set so that the dispatch dialog does not show twice for the same
                    // container.
                    unknownContainerDialogShown = true;

                    Navigate("deliverySelectProductClassView");
                    return;
                }

                // reset view for next input
                view.Barcode = string.Empty;
            }
            catch (LegacyMappingException)
            {
                // do nothing and continue with installed mapping
                // the error message is displayed already in this case
            }
            catch (WasConnectionErrorException)
            {
                // nothing here
            }
            catch (InvalidBarcodeException ibe)
            {
                // error message
                Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(ibe.Message);
            }
            catch (Exception e)
            {
                // Every error that is caught, except the navigations and returns above, ends with
                // the input reset below.
                log.Error("DeliveryClaimedContainersAction - OkClicked", e);
            }

            // no action
            InitView4Input();
        }


        /// <summary>
        /// handle product selection
        /// </summary>
        protected void SelectProductClicked()
        {
            // The barcode is cleared so that a product chosen by hand is not tied to an earlier
            // scan.
            session.Barcode = string.Empty;

            // navigate to container selection
            Navigate("deliverySelectProductClassView");
        }

        /// <summary>
        /// handle print button clicked event
        /// </summary>
        protected void PrintClicked()
        {
            session.Delivery4Printing = session.SelectedClaim;

            // navigate to print dialog
            Navigate("deliverySelectPrintLanguageView");
        }

        /// <summary>
        /// sets focus and scanner
        /// </summary>
        protected void InitView4Input()
        {
            view.Barcode = string.Empty;
            // init view
            view.SetInputFocus();
            SetScanner(true);
        }

        /// <summary>
        /// checks if container requires claim number entry
        /// </summary>
        /// <param name="container">container</param>
        /// <returns>yes/no</returns>
        protected bool RequiresClaimLabel(IContainer container)
        {
            IBatchable batchable = container as IBatchable;

            // A label is needed only when the claim requires labels, the container can carry a
            // batch and claim label, and it has not been processed yet.
            if (setClaimLabel
                && container != null
                && batchable != null
                && !ContainerIsAlreadyProcessed(container))
            {
                // we have to set the claim label
                // reactivate scanner
                return true;
            }

            return false;
        }
        #endregion
    }
}
