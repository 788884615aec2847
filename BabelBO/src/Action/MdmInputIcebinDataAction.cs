/*
 * Edits master data of the scanned ice-bin container, both for new bins and existing ones, and
 * finishes container testing when the testing transaction is active. Perform sets labels, wires
 * handlers once and calls InitData, which copies session.ScannedIceBin into the view and decides
 * which fields may change. The initialization hook aligns the bin's barcode with the session
 * barcode through a workflow command. On OK, CheckIcebin writes the view values into the shared
 * iceBin field and validates them; UpdateIcebin then saves the bin when it changed. After that,
 * testing and maintenance take different save and navigation paths. Navigate releases the
 * container lock when leaving the group of MDM screens.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using BWF = Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using OE = Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;

using Vallalor.Babel.Action;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// move input data to scanned container
    /// </summary>
    public class MdmInputIcebinDataAction : AContainerAction
    {
        // view of typed MdmInputIcebinDataView
        private IMdmInputIcebinDataView view;
        // current formated ice-bin
        private IceBin iceBin;

        /// <summary>
        /// navigate to given view
        /// </summary>
        /// <param name="nextView">name of next view</param>
        public override void Navigate(string nextView)
        {
            // The lock is kept while moving among the scan, change-barcode and this data screen;
            // any other target unlocks the bin, but only if it already has a ContainerId, so a new
            // unsaved bin is never unlocked here.
            if (nextView != "mdmScanContainerView" && nextView != "mdmChangeBarcodeView" && nextView != "mdmInputIcebinDataView" &&
                iceBin != null && !iceBin.ContainerId.Equals(string.Empty))
            {
                session.UnlockContainer(iceBin);
            }
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// initialize view and action and show the view
        /// </summary>
        /// <param name="view">Caller view</param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IMdmInputIcebinDataView;
            // Asks the base class to run TasksOnInitialization; InitData clears the flag again
            // when no ice-bin is in the session.
            requiresTasksOnInitialization = true;
            this.SetScanner(true);

            //set text in labels
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.ContainerNumbLabelText = manager.GetString("ICEBINNUM");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.CleaningDateLabelText = manager.GetString("CLEANDATE");
            this.view.NextImpDateLabelText = manager.GetString("TESTDATE");
            //set title in buttons
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END_SHORT");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
            //generic container
            this.view.ProductNumberLabelText = manager.GetString("PRODUCTNR");
            this.view.ProductDescriptionLabelText = manager.GetString("PRODUCT");
            this.view.ContentMaterialNumberLabelText = manager.GetString("CONTENT_PRODUCT");
            this.view.ContentProductDescriptionLabelText = manager.GetString("PRODUCT");
            this.view.ContentQuantityLabelText = manager.GetString("CONTENT_QUANTITY");

            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");

            #region Event Listener
            // The handlers are attached only when none are attached yet, so repeated Perform calls
            // on the same view do not double them.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.ChangeBarcodeButtonClicked += ChangeBarcodeClicked;
                this.view.ProductNumberChanged += ProductNumberChanged;
                // contents
                this.view.ContentProductChanged += ContentProductChanged;
                this.view.MessageButtonClicked += MaintainMessageClicked;
                this.view.WorkInfoButtonClicked += WorkInfoClicked;
                this.view.SearchCustomerButtonClicked += SearchCustomerClicked;
            }
            #endregion

            this.InitData();

            // An empty ContainerId marks a bin not yet stored, which is titled as creation; a null
            // bin, already sent back by InitData, falls to the maintenance title.
            if (iceBin != null && iceBin.ContainerId.Equals(String.Empty))
            {
                BabelContext.Navigator.ActionText = manager.GetString("CREATE_ICEBIN");
            }
            else
            {
                BabelContext.Navigator.ActionText = manager.GetString("MAINTAIN_ICEBIN_DATA");
            }

            this.view.SetInputFocus();

            // Hard key handling - setting the EnterHandler and EscapeHandler
            BabelContext.Navigator.EnterHandler = OkClicked;
            BabelContext.Navigator.EscapeHandler = CancelClicked;

            this.view.Show();
        }

        /// <summary>
        /// hook method by performe to do perform specific operations
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // Runs only when the bin's barcode differs from the session barcode; the ChangeBarcode
            // workflow updates the bin.
            if (iceBin != null && !iceBin.Barcode.Equals(session.Barcode))
            {
                // Change iceBin-Barcode if not equal to session-barcode
                string oldBarcode = iceBin.Barcode;
                try
                {
                    var op = new ChangeBarcodeOperation();
                    var cmd = new ChangeBarcode(op, iceBin, session.Barcode);
                    var wfc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    wfc.Process(false);
                }
                catch (OE.BarcodeChangeFailedException)
                {
                    // Do nothing: - no barcode change will will be processed
                    // Restore last used barcode for CANCEL processing
                    iceBin.Barcode = session.Barcode = view.Barcode = oldBarcode;
                }
                catch (Exception ex)
                {
                    // Other errors are only shown; the barcodes are not restored in this case.
                    BabelContext.Dialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));

                }
            }
        }

        /// <summary>
        /// initialize data for display
        /// </summary>
        private void InitData()
        {
            iceBin = session.ScannedIceBin;

            if (iceBin != null)
            {
                view.Barcode = session.Barcode;

                // defaults
                view.ContainerNumb = iceBin.ContainerNumb;
                view.CustomerNumber = iceBin.CustomerNumber;

                // set visibility of Customer data
                // condition: show only if icebin is customer owned or is new!
                view.CustomerVisible = true;
                if (!iceBin.IsCustomerOwned && iceBin.EmptyProduct != null && !iceBin.ContainerId.Equals(string.Empty) &&
                    !session.User.ParameterActive("ALLOW_CONTAINER_FENVOVAN2_CUSTOM"))
                {
                    view.CustomerVisible = false;
                }

                //  set visibility of CleaningDate field
                view.CleanDateVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.CleanDate);

                view.CleanDate = iceBin.CleanDate;
                view.NextImpDate = iceBin.NextImpDate;

                #region materials
                var emptyMat = session.GetProduct(iceBin.MatNrEmpty);
                var contentMat = session.GetProduct(iceBin.ContentMatNr);

                ProductDescription matEmptyDescr = null;
                ProductDescription contentMatDescr = null;

                // Product Empty
                view.ProductEnabled = CanEditProduct(iceBin) || iceBin.EmptyProduct == null
                                      || !iceBin.EmptyProduct.ContainerType.Equals("04")
                                      || !iceBin.EmptyProduct.IsContainerProduct
                                      || iceBin.FullProduct == null
                                      || !iceBin.FullProduct.ContainerType.Equals("04")
                                      || !iceBin.FullProduct.IsContainerProduct;

                view.ProductDescription = string.Empty;
                view.MaterialNumber = string.Empty;

                // Product Full

                view.ContentMaterialNumber = string.Empty;
                view.ContentProductUnit = string.Empty;
                view.ContentMaterialQuantity = string.Empty;
                view.ContentProductDescription = string.Empty;
                
                // contentProduct visible, if iceBin.IsFull
                view.ContentProductVisible = view.ContentQuantityVisible = iceBin.IsFull;
                // Content product edits require a full bin plus one of these: the
                // MdmChangeMaterial right, no content product found, or a content product not
                // flagged as ice-bin content.
                view.ContentProductEnabled = iceBin.IsFull &&
                                             (session.User.Credentials.IsValidTransaction(Transactions.MdmChangeMaterial) || 
                                             contentMat == null ||
                                             !contentMat.IsIceBinContent);

                if (emptyMat != null)
                {
                    view.MaterialNumber = emptyMat.ProductNumber;

                    matEmptyDescr = emptyMat.GetProductDescription();
                }
                 
                if (matEmptyDescr != null)
                {
                    view.ProductDescription = matEmptyDescr.Description;
                }

                if (contentMat != null)
                {
                    view.ContentMaterialNumber = contentMat.ProductNumber;
                    view.ContentProductUnit = contentMat.GetUnitDescription();
                    view.ContentMaterialQuantity = iceBin.ActualAmount.ToString();

                    contentMatDescr = contentMat.GetProductDescription();
                }
                
                if (contentMatDescr != null)
                {
                    view.ContentProductDescription = contentMatDescr.Description;
                }

                #endregion

                // During testing the barcode cannot be changed, and the fields stay changeable
                // only for users with the master-data maintenance right.
                view.ChangeBarcodeEnabled = !session.Transaction.Transaction.Equals(Transactions.Testing);

                view.Changeable = !session.Transaction.Transaction.Equals(Transactions.Testing)
                                  || session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance);
            }
            else
            {
                // Without a scanned ice-bin the user gets an error and is sent back, and the
                // initialization hook is switched off.
                BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedGenericContainer is null");
                this.requiresTasksOnInitialization = false;
                BabelContext.Navigator.HistoryStepBack();
            }
        }

        /// <summary>
        /// React on a barcode scan
        /// </summary>
        /// <param name="barcode">barcode string</param>
        protected override void BarcodeScanned(string barcode)
        {
            // A scan goes to the focused customer or container-number field first, otherwise to
            // the material number if the product is enabled; in every other case it is dropped,
            // and the scanner is re-armed each time.
            if (view.CustomerNumberFocused)
            {
                view.CustomerNumber = barcode;
            }
            else if(view.ContainerNumbFocused)
            {
                view.ContainerNumb = barcode;
            }
            else if  (view.ProductEnabled)
            {
                view.MaterialNumber = barcode;
            }
            
            this.SetScanner(true);
        }

        #region UI handler methods

        /// <summary>
        /// operation done when user hits ok
        /// </summary>
        protected void OkClicked()
        {
            // View values are written to the bin and validated only when the view is changeable;
            // in testing without maintenance rights the bin is saved as it is.
            if (view.Changeable)
            {
                if (!CheckIcebin())
                {
                    view.SetInputFocus(); // workaround
                    return;
                }
            }

            // Check Icebin in testing
            if (session.Transaction.Transaction.Equals(Transactions.Testing))
            { 
                // Verify that iceBin was updated successfull
                if (!UpdateIcebin())
                {
                    view.SetInputFocus(); // workaround
                    return;
                }

                // check if container is not empty and no retest storage location is set
                if (session.Testing.Container.IsFull
                    && session.User.GetParameterValue("RETEST_QA_STLOC").Equals(string.Empty)
                    )
                {
                    if (session.User.IsAllowedToChangeContainerState(true))
                    {
                        if (Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"),
                            string.Empty, BabelMessageBoxButtons.YesNo) != BabelDialogResult.Yes)
                        {
                            return;
                        }
                        try
                        {
                            MdmSwitchContainerTypeOperation op = new MdmSwitchContainerTypeOperation();
                            MdmSwitchContainerType cmd = new MdmSwitchContainerType(op, session.ScannedContainer, false);
                            Workflow.IWorkflowController wfc = Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                            wfc.Process(false);
                        }
                        catch (Exception ex)
                        {
                            log.Error("MdmInputIcebinDataAction - SwitchStatusOperation(1)", ex);
                            // A failed switch is only logged, and the handler stops without
                            // navigating.
                            return;
                        }
                    }
                    else
                    {
                        Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY")
                            );
                        view.SetInputFocus();
                        return;
                    }
                }
                // A passed test moves on to the barcode change; otherwise a successful
                // CompleteTesting marks the container processed and returns to the test list, and
                // a failed one leaves the user on this screen.
                if (session.Testing.Passed)
                {
                    this.Navigate("mdmChangeBarcodeView");
                    return;
                }
                if (session.CompleteTesting(session.Testing))
                {
                    session.Testing.SetContainerProcessed(session.ScannedContainer);
                    this.Navigate("testContainerListView");
                    return;
                }
                
            }
            else // MasterDataMaintenance
            {
                // A bin with a temporary barcode is sent to the barcode change first, without
                // being saved here.
                if (session.BarcodeFormatter.IsBarcodeTemporary(iceBin))
                {
                    this.Navigate("mdmChangeBarcodeView");
                    return;
                }
                else
                {
                    if (!UpdateIcebin())
                    {
                        view.SetInputFocus(); // workaround
                        return;
                    }
                    
                    // Set only after a successful save.
                    session.TemplateContainer = iceBin;

                    // if a temporary container exists check if its product / description should be used
                    if (session.ScannedTemporaryContainer != null)
                    {
                        var res = BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode),
                            session.ScannedTemporaryContainer.Barcode, BabelMessageBoxButtons.YesNo);

                        if (res.Equals(BabelDialogResult.Yes))
                        {
                            // use data from temporary container
                            var op = new MapContainerOperation();
                            var cmd = new MapContainer(op, session.ScannedTemporaryContainer, session.ScannedContainer);
                            var wfc = Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                            try
                            {
                                wfc.Process(false);
                            }
                            catch (OE.ActionAbortedException)
                            {
                                // nothing to do here, only needed so the Navigate method is not called if the action is aborted
                                return;
                            }
                            
                            this.Navigate("mdmChangeBarcodeView");
                            return;
                        }
                    }
                    
                    // A return mark takes priority over a plain history step.
                    if (Vallalor.Babel.BabelAppContext.BabelContext.Navigator.HasReturnMark())
                    {
                        Vallalor.Babel.BabelAppContext.BabelContext.Navigator.BackToLastMark();
                    }
                    else
                    {
                        Vallalor.Babel.BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                    }
                }
            } 
        }

        /// <summary>
        /// called when user hits change barcode screen
        /// </summary>
        protected void ChangeBarcodeClicked()
        {
            // A GotoMdmException raised while checking or navigating is caught and ignored here.
            try
            {
                if (CheckIcebin())
                {
                    this.Navigate("mdmChangeBarcodeView");
                }
                else
                {
                    view.SetInputFocus(); // workaround
                }
            }
            catch (GotoMdmException)
            {}
        }

        /// <summary>
        /// called when user changed value in product number field
        /// </summary>
        protected void ProductNumberChanged()
        {
            // Refreshes the description as the material number is typed; an unknown number or a
            // missing description clears it.
            string descr = string.Empty;

            Product product = session.GetProduct(view.MaterialNumber);

            if (product != null)
            {
                ProductDescription productDesc = product.GetProductDescription();

                if (productDesc != null)
                {
                    descr = productDesc.Description;
                }
            }

            view.ProductDescription = descr;
        }

        /// <summary>
        /// called if user has changed content product number
        /// </summary>
        protected void ContentProductChanged()
        {
            // Unit and description both fall back to empty when the content product is unknown;
            // the unit comes from the product's SalesUnit.
            string descr = string.Empty;
            string uom = string.Empty;

            Product product = session.GetProduct(view.ContentMaterialNumber);

            if (product != null)
            {
                ProductDescription contentProdDesc = product.GetProductDescription();

                if (contentProdDesc != null)
                {
                    descr = contentProdDesc.Description;
                }
                uom = product.SalesUnit;
            }

            view.ContentProductDescription = descr;
            view.ContentProductUnit = uom;
        }
        #endregion UI handler methods

        /// <summary>
        /// check given data and set fields in current container if data are sane
        /// </summary>
        /// <returns>bool value, whether data are sane or not</returns>
        protected bool CheckIcebin()
        {
            // Fields are assigned one after another, so an exception leaves the earlier fields
            // already changed on the bin; ActualAmount is set last, after all other fields are
            // written.
            Product contentProduct = null;

            // check validity of input data and save data in current container if data are sane
            try
            {
                // in MDM an user is allowed to delete the value without scanning the barcode again
                iceBin.CleanDate = view.CleanDate.Equals(string.Empty) ?
                                            string.Empty :
                                            session.MdmScreenPropertyIsVisible(MdmScreenConfig.CleanDate) ?
                                            StringUtil.ConvertDate(view.CleanDate) : view.CleanDate;

                iceBin.NextImpDate = StringUtil.ConvertDate(view.NextImpDate);
                // The container number is stored upper-cased.
                iceBin.ContainerNumb = view.ContainerNumb.ToUpper();
                iceBin.CustomerNumber = view.CustomerNumber;
                // The content product is looked up again only when its number differs from the
                // bin's.
                if (!view.ContentMaterialNumber.Equals(iceBin.ContentMatNr))
                {
                    contentProduct = session.GetProduct(view.ContentMaterialNumber);
                    iceBin.ContentMatNr = view.ContentMaterialNumber;
                    iceBin.ContentProduct = contentProduct;
                    
                }
                
                // A changed material number clears both products, and FindProductMapping then
                // fills the bin from the new number.
                if (!view.MaterialNumber.Equals(iceBin.MatNrEmpty))
                {
                    iceBin.EmptyProduct = null;
                    iceBin.FullProduct = null;
                    ProductUtil.Instance.FindProductMapping(view.MaterialNumber, iceBin);

                    
                }
                iceBin.ActualAmount = System.Convert.ToDecimal(view.ContentMaterialQuantity);
            }
            catch (FormatException)
            {
                // Convert.ToDecimal throws FormatException for "" as well as for text such as
                // "abc"; an empty quantity becomes 0, while any other unparsable text is reported
                // and rejects the input.
                if (view.ContentMaterialQuantity.Length > 0) //Anything there?
                {
                    Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_NAN"), view.ContentMaterialQuantity));
                    
                    return false;
                }
                else
                {
                    iceBin.ActualAmount = 0;
                }
            }
            catch (Exceptions.WrongDateFormatException ex)
            {
                Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(manager.GetString("INVAL_BOOKING_DATE") + ": " + ex.Date);
                log.Debug("MdmInputIcebinDataAction - CheckIcebin", ex);
                return false;
                
            }

            //copy the AMOUNT_UNIT from the view into the variable of current container
            iceBin.AmountUnit = view.ContentProductUnit;

            //If the content quantity = 0, set isFull = false
            //=> we have an Empty container with 0 as content quantity

            if (iceBin.ActualAmount == 0)
            {
                iceBin.IsFull = false;
            }

            //Check IceBin-Barcode for temporary Barcode
            this.ResetTempBCFlag(iceBin);

            IValidator validator = ValidatorFactory.Instance.GetValidator(iceBin);

            // Validation always uses the MasterdataMaintenance rules, even during testing.
            validator.Validate(Transactions.MasterdataMaintenance);

            if (validator.HasErrors)
            {
                try
                {
                    // delivery is required in error handling for DEMUG !
                    var selectedDelivery = session.ScannedDeliverable ?? (object)this;

                    // Unhandled validation errors or a GotoMdmException reject the input.
                    if (!ErrorsHandled(selectedDelivery, validator.Errors, Transactions.MasterdataMaintenance, iceBin))
                    {
                        return false;
                    }
                }
                catch (GotoMdmException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Show Maintain Message view
        /// </summary>
        protected void MaintainMessageClicked()
        {
            // The message and work-info screens open only for stored bins; for a new bin the
            // buttons do nothing.
            if (!iceBin.ContainerId.Equals(String.Empty)) this.Navigate("mdmContainerMessagesView");
        }

        /// <summary>
        /// Show Work Info view
        /// </summary>
        protected void WorkInfoClicked()
        {
            if (!iceBin.ContainerId.Equals(String.Empty)) this.Navigate("mdmShowProcessingInfoView");
        }

        /// <summary>
        /// will search for customer name
        /// </summary>
        protected void SearchCustomerClicked()
        {
            try
            {
                var op  = new SearchCustomerOperation();
                // Looks up the typed customer number with the "WE" argument; an abort keeps the
                // field unchanged, and otherwise session.FoundCustomerNumber is copied into it.
                var cmd = new SearchCustomer(op, view.CustomerNumber, "WE");
                var wfc = Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                wfc.Process();
            }
            catch (OE.ActionAbortedException)
            {
                view.SetInputFocus(); // workaround
                return;
            }
            view.CustomerNumber = session.FoundCustomerNumber;
        }
                
        protected bool UpdateIcebin()
        {
            // An unchanged bin is not saved and counts as success; only a failed SaveContainer
            // returns false.
            if (iceBin.PropertyChanged)
            {
                // Evaluated before saving, from the bin's pre-save state: a bin without
                // ContainerId that requests a goods receipt.
                bool bookNewContainerInSAP = iceBin.ContainerId.Equals(String.Empty) && iceBin.BookSapGoodsReceipt;
                if (session.SaveContainer(iceBin))
                {
                    iceBin.PropertyChanged = false;

                    if (bookNewContainerInSAP)
                    {
                        // Book newly created Container in SAP

                        try
                        {
                            var op = new ContainerMdmBookSapGoodsReceiptOperation();
                            var cmd = new ContainerMdmBookSapGoodsReceipt(op, iceBin);
                            var wfc = Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                            // A failed goods-receipt booking is only logged, and the update still
                            // returns true.
                            wfc.Process();
                        }
                        catch
                        {
                            log.Debug("Exception during SAP MDM GI booking");
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
    }
}
