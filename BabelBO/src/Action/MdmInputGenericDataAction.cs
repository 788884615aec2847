/*
 * Creates or maintains the master data of the generic container found in
 * session.ScannedGenericContainer. Perform wires the view and calls InitData, which copies
 * container fields into the view or, without a container, reports an error and steps back.
 * TasksOnInitialization then changes the container's barcode to session.Barcode when the two
 * differ. OK and Change Barcode run CheckGenericContainer, which writes the view values back into
 * the container and validates it. OK then either sends a temporary barcode to the barcode change
 * view, or saves changes, may book a goods receipt for a new container, offers to map a scanned
 * temporary container and returns; Navigate calls session.UnlockContainer when leaving the views
 * that edit it.
 */
using System;
using System.Text;
using Vallalor.Babel.View;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.BO;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Util;
using Vallalor.Babel.View.MasterData;


namespace Vallalor.Babel.Action
{
    public class MdmInputGenericDataAction : AContainerAction
    {
        private IMdmInputGenericDataView view;
        /// <summary>
        /// Taken from the session by InitData. An empty ContainerId is treated as a new container:
        /// it selects the create header, allows goods receipt booking, makes the messages and work
        /// info clicks do nothing and prevents the unlock in Navigate.
        /// </summary>
        private GenericContainer genericContainer = null;

        #region IAction Members

        /// <summary>
        /// The container is unlocked only when the target lies outside the three listed views and
        /// the container has a ContainerId. Going to "mdmContainerMessagesView" unlocks it; going
        /// to "mdmChangeBarcodeView" keeps it locked.
        /// </summary>
        public override void Navigate(string nextView)
        {
            //view changed and valid container present?
            if (nextView != "mdmScanContainerView" &&
                nextView != "mdmChangeBarcodeView" &&
                nextView != "mdmInputGenericDataView" &&
                genericContainer != null &&
                !genericContainer.ContainerId.Equals(string.Empty)) {

                session.UnlockContainer(genericContainer);
            }


            BabelContext.Navigator.Call(nextView);   
        }


        public override void Perform(Vallalor.Babel.View.IBabelView view)
        {
            this.view = view as IMdmInputGenericDataView;
            // Requests TasksOnInitialization from the base class; InitData turns it off again when
            // the session holds no container.
            requiresTasksOnInitialization = true;
            SetScanner(true);

            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
            this.view.BarcodeNoLabelText = manager.GetString("BARCODE");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
            this.view.OriginCodeLabelText = manager.GetString("ORIGINCODE");
            this.view.CustomerNumberLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");

            // Guarded so repeated Perform calls on the same view register each handler once.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
                this.view.ProductNumberChanged += new ButtonClicked(ProductChanged);
                this.view.ChangeBarcodeButtonClicked += new ButtonClicked(ChangeBarcodeClicked);
                this.view.MessageButtonClicked += new ButtonClicked(MaintainMessageClicked);
                this.view.SearchCustomerButtonClicked += new ButtonClicked(SearchCustomerClicked);
                this.view.WorkInfoButtonClicked += new ButtonClicked(WorkInfoClicked);
            }
            
            InitData();

            // The create header appears only for a loaded container without ContainerId; the
            // maintain header appears otherwise, including when no container was loaded.
            if (genericContainer != null && genericContainer.ContainerId.Equals(string.Empty))
            {
                BabelContext.Navigator.ActionText = manager.GetString("CREATE_GENERIC");
            }
            else
            {
                BabelContext.Navigator.ActionText = manager.GetString("MAINTAIN_GENERIC");
            }

            this.view.SetInputFocus();

            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            this.view.Show();
        }


        #endregion

        #region AbstractAction Members

        protected override void TasksOnInitialization()
        {
            //change barcode if MAN automatically created container and scanned container had initial barcode
            if (genericContainer != null && !genericContainer.Barcode.Equals(session.Barcode))
            {
                // Kept so that a failed change can be undone.
                string oldBarcode = genericContainer.Barcode;

                try
                {
                    ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
                    ChangeBarcode command = new ChangeBarcode(operation, genericContainer, session.Barcode);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process(false);
                }
                catch (BarcodeChangeFailedException)
                {
                    // A failed change resets container, session and view to the old barcode so all
                    // three agree; any other exception is only shown, and no barcode is reset.
                    genericContainer.Barcode = session.Barcode = view.Barcode = oldBarcode;
                }
                catch (Exception ex)
                {
                    BabelContext.Dialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                }
            }
        }

        #endregion

        #region private/protected methods

        /// <summary>
        /// Copies container fields into the view. Without a container there is nothing to edit, so
        /// it reports and logs the error, cancels the initialization tasks and steps back in
        /// history.
        /// </summary>
        private void InitData()
        {
            genericContainer = session.ScannedGenericContainer;

            if (genericContainer != null)
            {
                //init barcode
                view.Barcode = session.Barcode;

                //init product data
                Product product = genericContainer.EmptyProduct;
                ProductDescription prodDesc = null;
                view.ProductDescription = string.Empty;
                // The product field is locked only when all of these hold: CanEditProduct returns
                // false, both empty and full product exist, both have container type "05", and
                // both are container products. Any single failing condition keeps the field
                // editable.
                view.ProductEnabled = CanEditProduct(genericContainer) ||
                                      genericContainer.EmptyProduct == null ||
                                      !genericContainer.EmptyProduct.ContainerType.Equals("05") ||
                                      !genericContainer.EmptyProduct.IsContainerProduct ||
                                      genericContainer.FullProduct == null ||
                                      !genericContainer.FullProduct.ContainerType.Equals("05") ||
                                      !genericContainer.FullProduct.IsContainerProduct;

                if (product != null) { prodDesc = product.GetProductDescription(); }
                if (prodDesc != null) { view.ProductDescription = prodDesc.Description; }

                // Whether the origin code field shows comes from the screen configuration in the
                // session.
                view.OriginCodeVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode);

                view.MaterialNumber = genericContainer.MatNrEmpty;
                view.ContainerNumb = genericContainer.ContainerNumb;
                view.OriginCode = genericContainer.OriginCode;
                view.CustomerNumber = genericContainer.CustomerNumber;

                view.CustomerVisible = true;

                // The customer field is hidden only for an existing, not customer-owned container
                // that has an empty product, and only when the user lacks the parameter checked
                // here.
                if (!genericContainer.IsCustomerOwned && genericContainer.EmptyProduct != null && !genericContainer.ContainerId.Equals(string.Empty) && !session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
                {
                    view.CustomerVisible = false;
                }


                //at least show barcode...
                view.Barcode = session.Barcode;
               
            }
            else
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedGenericContainer is null");
                requiresTasksOnInitialization = false;
                BabelContext.Navigator.HistoryStepBack();
            }
        }


        /// <summary>
        /// A scan fills the focused field, checked in this order: customer number, then container
        /// number, otherwise the material number if the product field is editable; if none applies,
        /// the scan is dropped. The scanner is re-armed in every case.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            if (view.CustomerNumberFocused)
            {
                view.CustomerNumber = barcode;
            }
            else if (view.ContainerNumbFocused)
            {
                view.ContainerNumb = barcode;
            }
            else if (view.ProductEnabled)
            {
                view.MaterialNumber = barcode;
            }
            SetScanner(true);
        }

        protected void OkClicked()
        {
            try
            {
                if (CheckGenericContainer())
                {
                    // A temporary barcode must be replaced first, so the container goes to the
                    // barcode change view without being saved here.
                    if (session.BarcodeFormatter.IsBarcodeTemporary(genericContainer))
                    {
                        Navigate("mdmChangeBarcodeView");
                    }
                    else
                    {
                        // Saving happens only when a property changed; otherwise the flow goes
                        // straight on to mapping and returning.
                        if (genericContainer.PropertyChanged)
                        {
                            // Computed before SaveContainer, so it sees the ContainerId as it was
                            // before saving: only a container without ContainerId and with
                            // BookSapGoodsReceipt set is booked.
                            bool booking = genericContainer.ContainerId.Equals(string.Empty) && genericContainer.BookSapGoodsReceipt;
                            if (session.SaveContainer(genericContainer))
                            {
                                // Reset so a later OK does not save again unless something
                                // changes.
                                genericContainer.PropertyChanged = false;
                                if (booking)
                                {
                                    try
                                    {
                                        ContainerMdmBookSapGoodsReceiptOperation operation = new ContainerMdmBookSapGoodsReceiptOperation();
                                        ContainerMdmBookSapGoodsReceipt command = new ContainerMdmBookSapGoodsReceipt(operation, genericContainer);
                                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                                        controller.Process();
                                    }
                                    catch
                                    {
                                        // Booking failures are only logged at debug level and do
                                        // not stop the return.
                                        log.Debug("Exception during SAP MDM GI booking");
                                    }
                                }
                            }
                            else
                            {
                                // A failed save keeps the user on the view with focus restored.
                                view.SetInputFocus();
                                return;
                            }
                        }
                        //MAP
                        session.TemplateContainer = genericContainer;

                        // When a temporary container was scanned as well, the user is asked
                        // whether to map it onto the scanned container, and the message shows both
                        // barcodes. On Yes the mapping runs and the barcode change view follows;
                        // if the mapping is aborted, the user stays here. On No the flow goes on
                        // to return.
                        if (session.ScannedTemporaryContainer != null)
                        {
                            BabelDialogResult dialogResult = BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode),
                                                                                      session.ScannedTemporaryContainer.Barcode, BabelMessageBoxButtons.YesNo);
                            if (dialogResult.Equals(BabelDialogResult.Yes))
                            {
                                MapContainerOperation operation = new MapContainerOperation();
                                MapContainer command = new MapContainer(operation, session.ScannedTemporaryContainer, session.ScannedContainer);
                                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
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

                        // Returns to the marked view when one is set, otherwise goes one step
                        // back.
                        if (BabelContext.Navigator.HasReturnMark())
                        {
                            BabelContext.Navigator.BackToLastMark();
                        }
                        else
                        {
                            BabelContext.Navigator.HistoryStepBack();
                        }
                    }
                }
                else
                {
                    // A validation failure that is not handled keeps the user on the view with
                    // focus restored.
                    view.SetInputFocus();
                    return;
                }

            }
            catch (GotoMdmException)
            {
            }
        }


        /// <summary>
        /// Validates first, so the barcode change view works on a container that holds the current
        /// view values.
        /// </summary>
        protected void ChangeBarcodeClicked()
        {
            try
            {
                if (CheckGenericContainer())
                {
                    Navigate("mdmChangeBarcodeView");
                }
                else
                {
                    view.SetInputFocus();
                    return;
                }
            }
            catch (GotoMdmException)
            {
            }
        }


        /// <summary>
        /// Looks up the typed material number; with no product or no description the description
        /// stays blank. EmptyProduct is set even to null, so an unknown number clears the
        /// container's product.
        /// </summary>
        protected void ProductChanged()
        {
            string productDescStr = string.Empty;
            Product product = session.GetProduct(view.MaterialNumber);

            if (product != null)
            {
                ProductDescription pd = product.GetProductDescription();
                if (pd != null)
                {
                    productDescStr = pd.Description;
                }                
            }

            view.ProductDescription = productDescStr;
            genericContainer.EmptyProduct = product;
        }


        /// <summary>
        /// Writes the view values into the container before validation, so the container is changed
        /// even when this returns false. The container number is upper-cased, e.g. "ab12" becomes
        /// "AB12". Returns true when validation finds no errors or ErrorsHandled accepts them.
        /// </summary>
        protected bool CheckGenericContainer()
        {
            //init product mapping for container
            ProductUtil.Instance.FindProductMapping(view.MaterialNumber, genericContainer);

            //init container data for validation
            genericContainer.ContainerNumb = view.ContainerNumb.ToUpper();
            genericContainer.OriginCode = view.OriginCode;
            genericContainer.Barcode = view.Barcode;
            genericContainer.CustomerNumber = view.CustomerNumber;

            //init ResetTempBcFlag for production flowcontrol
            ResetTempBCFlag(genericContainer);
            
            //validate
            IValidator validator = ValidatorFactory.Instance.GetValidator(genericContainer);
            validator.Validate(Transactions.MasterdataMaintenance);
            if (validator.HasErrors)
            {
                // Error handling gets the scanned deliverable as its context object when there is
                // one, otherwise this action.
                if (!ErrorsHandled(((session.ScannedDeliverable == null) ? (object)this : session.ScannedDeliverable), validator.Errors, Transactions.MasterdataMaintenance, genericContainer))
                {
                    view.SetInputFocus();
                    return false;
                }
            }
            return true;
        }


        protected void MaintainMessageClicked()
        {
            // Only a container with a ContainerId can open its messages; otherwise the click does
            // nothing.
            if (!genericContainer.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmContainerMessagesView");
            }
        }


        /// <summary>
        /// Runs a customer search with the typed number. If the search is aborted, the field keeps
        /// its value and gets focus back; otherwise the field takes session.FoundCustomerNumber.
        /// </summary>
        protected void SearchCustomerClicked()
        {
            try
            {
                SearchCustomerOperation operation = new SearchCustomerOperation();
                ICommand command = new SearchCustomer(operation, view.CustomerNumber, "WE");
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process();
            }
            catch (ActionAbortedException)
            {
                view.SetInputFocus();
                return;
            }
            view.CustomerNumber = session.FoundCustomerNumber;
        }


        protected void WorkInfoClicked()
        {
            // Like messages, work info needs a ContainerId; otherwise the click does nothing.
            if (!genericContainer.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmShowProcessingInfoView");
            }
        }
        
        #endregion

    }
}
