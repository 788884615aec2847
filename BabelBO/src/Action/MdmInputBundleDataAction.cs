/*
 * Drives the screen for creating or maintaining a bundle's master data. Perform localizes the
 * labels, wires the button handlers once, loads the bundle through InitData and routes Enter and
 * Escape to OK and Cancel. The bundle is taken from session.BundleArrangement, or from
 * session.ScannedBundle when no arrangement is pending. CheckBundle copies the view's fields back
 * into the bundle and validates them, and UpdateBundle saves it. OkClicked branches on whether the
 * Testing transaction is active and may run workflow commands before navigating on.
 * TasksOnInitialization applies a changed session barcode, and Navigate releases the bundle lock
 * when leaving the group of bundle screens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.View;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Action behind the bundle data screen; keeps the view and the bundle being edited between
    /// handler calls.
    /// </summary>
    public class MdmInputBundleDataAction : AContainerAction
    {
        #region Protected Functions

        /// <summary>
        /// Assigned in Perform; the handlers read it without null checks, so they only work after
        /// Perform has run.
        /// </summary>
        private IMdmInputBundleDataView view;
        /// <summary>
        /// Bundle under edit: cleared at the start of InitData, then taken from the session. An
        /// empty ContainerId marks a bundle that has not been saved yet, and Perform treats that as
        /// creating a bundle.
        /// </summary>
        private Bundle bundle;
        #endregion

        #region Public Methods

        public override void Navigate(string nextView)
        {
            // The lock is kept while moving among the four bundle screens listed here, this one
            // included. It is released only when leaving to any other view, and only for a bundle
            // that already has a ContainerId; a new bundle is not unlocked here.
            if (nextView != "mdmScanContainerView"
                && nextView != "mdmArrangeBundleView"
                && nextView != "mdmChangeBarcodeView"
                && nextView != "mdmInputBundleDataView"
                && bundle != null
                && !bundle.ContainerId.Equals(string.Empty))
            {
                session.UnlockContainer(bundle);
            }

            // Navigation happens whether or not the unlock ran.
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // Set before InitData so that InitData can switch it off again when no bundle is
            // available.
            requiresTasksOnInitialization = true;
            // Cast with as: a view that does not implement IMdmInputBundleDataView leaves
            // this.view null, and the next property access throws.
            this.view = view as IMdmInputBundleDataView;

            // Scans are routed through BarcodeScanned into whichever field has focus.
            SetScanner(true);
            this.view.BarcodeLabelText = manager.GetString("BARCODE");

            this.view.BundleNoLabelText = manager.GetString("BUNDLENUM");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.TestDateLabelText = manager.GetString("TESTDATE");
            this.view.DateFormatLabelText = manager.GetString("FORMAT_DATE");

            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.MaxQtyBottlesLabelText = manager.GetString("MAXCYLQTY");
            this.view.OwnerLabelText = manager.GetString("OWNER");

            this.view.StampedForLabelText = manager.GetString("STAMPEDFOR");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");

            this.view.BundelingButtonText = manager.GetString("BUNDLING");
            this.view.BreakBundleButtonText = manager.GetString("BUTTON_BREAK_BUNDLES");

            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");
            this.view.OriginCodeLabeltext = manager.GetString("ORIGINCODE");
            this.view.StatusLabelText = manager.GetString("CONTAINER_STATE");
            this.view.ValveSerNumberLabelText = manager.GetString("VALVESERNUMBER");

            // Handlers are attached only while OkButtonClicked has no subscriber, so calling
            // Perform again with the same view does not subscribe every handler a second time.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.MessageButtonClicked += new ButtonClicked(MaintainMessageClicked);
                this.view.ChangeBarcodeButtonClicked += new ButtonClicked(ChangeBarcodeClicked);
                this.view.BundlingButtonClicked += new ButtonClicked(BundelingClicked);
                this.view.BreakBundleButtonClicked += new ButtonClicked(BreakBundleClicked);
                this.view.WorkInfoButtonClicked += new ButtonClicked(WorkInfoClicked);
                this.view.ProductNumberChanged += new ButtonClicked(ProductNumberChanged);
                this.view.SearchCustomerButtonClicked += new ButtonClicked(SearchCustomerClicked);
            }

            // Must run before the action text is chosen because it sets bundle. If InitData finds
            // no bundle, it steps back in history and bundle stays null, which selects the
            // maintain text below.
            InitData();

            if (bundle != null && bundle.ContainerId.Equals(string.Empty))
            {
                BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("CREATE_BUNDLE");
            }
            else
            {
                BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("MAINTAIN_BUNDLE_DATA");
            }
            this.view.SetInputFocus();
            // While this view is shown, Enter behaves like the OK button and Escape like Cancel.
            BabelAppContext.BabelContext.Navigator.EnterHandler = new Navigation.EnterActionHandler(OkClicked);
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new Navigation.EscapeActionHandler(CancelClicked);

            this.view.Show();
        }

        /// <summary>
        /// Applies a barcode held in the session to the bundle through a ChangeBarcode workflow
        /// command. It runs only when a bundle exists and session.Barcode is non-empty and differs
        /// from the bundle's barcode.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            if (bundle != null
                && !session.Barcode.Equals(string.Empty)
                && !bundle.Barcode.Equals(session.Barcode))
            {
                // Kept so that a refused change can roll the bundle, the session and the view back
                // to the old barcode.
                string formerBarcode = bundle.Barcode;
                try
                {
                    ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
                    ICommand command = new ChangeBarcode(operation, bundle, session.Barcode);

                    IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                    controller.Process(false);
                }
                catch (BarcodeChangeFailedException)
                {
                    // On a refused change all three copies revert. Any other exception only shows
                    // a dialog and leaves them as they are.
                    bundle.Barcode = session.Barcode = view.Barcode = formerBarcode;
                }
                catch (Exception ex)
                {
                    BabelAppContext.BabelContext.Dialog.Show(String.Format("unexpected excepion occurs: {0}", ex.Message));
                }

                // Runs after every outcome, so the view shows whatever barcode the bundle ended up
                // with.
                view.Barcode = bundle.Barcode;
            }
        }

        /// <summary>
        /// Fills the view from the bundle. The stamped-for and text-on-cylinder lists are cleared
        /// first, so repeated calls do not duplicate entries.
        /// </summary>
        private void InitData()
        {
            bundle = null;

            view.ClearStampedFor();
            view.ClearTextOnCyl();

            foreach (CompanyIdentification companyItem in session.Companies)
            {
                view.AddToStampedFor(companyItem.CompanyCode + " " + companyItem.CompanyName);
            }
            // Appended after all company entries, so the list holds at least this entry even when
            // the session has no companies.
            view.AddToStampedFor(" ");

            view.MaxQtyVisible = false;

            // With no pending arrangement, the scanned bundle becomes the arrangement. Later
            // visits then keep editing the same object until OkClicked or CancelClicked sets
            // BundleArrangement back to null.
            if (session.BundleArrangement == null)
            {
                bundle = session.BundleArrangement = session.ScannedBundle;
            }
            else
            {
                bundle = session.BundleArrangement;
            }

            foreach (TextOnCyl textOnCylItem in session.TextOnCyls)
            {
                view.AddTextOnCyl(textOnCylItem.Description);
            }
            // The text-on-cylinder list has already been filled at this point. Without a bundle,
            // an error is shown and logged, the initialization tasks are switched off and the
            // navigator steps back.
            if (bundle == null)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedBundle is null");
                requiresTasksOnInitialization = false;
                BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                return;
            }
            
            // The bundle's own cylinder text is added to the list too, so it is available as a
            // choice.
            view.AddTextOnCyl(bundle.TextOnCyl);

            view.Barcode = bundle.Barcode;
            view.ContainerNumb = bundle.ContainerNumb;
            view.CustomerNumber = bundle.CustomerNumber;

            //Temporärcode: editierbare Kundennummern müssen blockiert werden
            view.CustomerVisible = true;
            // The customer field is hidden for a saved bundle that is not customer-owned, unless
            // ALLOW_CONTAINER_MESSER2_CUSTOM is active. New bundles and customer-owned bundles
            // show it.
            if (!bundle.IsCustomerOwned && !bundle.ContainerId.Equals(string.Empty) && !session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
            {
                view.CustomerVisible = false;
            }

            view.NextImpDate = bundle.NextImpDate;
            view.TextOnCyl = bundle.TextOnCyl;
            // Shows the code followed by the company name, the same "code name" shape used for the
            // list entries.
            view.StampedFor = bundle.StampedFor + " " + session.GetCompanyName(bundle.StampedFor);
            view.TextOnCyl = bundle.TextOnCyl;
            view.OriginCode = bundle.OriginCode;

            // Product is editable when CanEditProduct allows it, or when either the empty or the
            // full product is missing, has a ContainerType other than "02", or is not a container
            // product. It is locked only when both products exist, both have type "02", both are
            // container products and CanEditProduct returns false.
            view.ProductEnabled =
                   CanEditProduct(bundle)
                || (bundle.EmptyProduct == null || !bundle.EmptyProduct.ContainerType.Equals("02") || !bundle.EmptyProduct.IsContainerProduct)
                || (bundle.FullProduct == null || !bundle.FullProduct.ContainerType.Equals("02") || !bundle.FullProduct.IsContainerProduct);
            view.OriginCodeVisible   = session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode);

            // The status label reflects IsFull as it was when the screen loaded.
            view.StatusValueLabelText = bundle.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY");

            // Only the full product is passed. A bundle without one passes null, so the product
            // branch can make the field visible only through MDM_VALVE_SERIAL_ALL_PRODUCTS.
            SetValveSerNumberVisibility(bundle.FullProduct);
            view.ValveSerNumber = bundle.ValveSerNumber;

            ProductDescription productDescription = null; 

            // The full product takes precedence over the empty one for the material number and
            // description. With neither product, the full material number is shown with an empty
            // description.
            if (bundle.FullProduct != null)
            {
                productDescription = bundle.FullProduct.GetProductDescription();
                view.MaterialNumber = bundle.MatNrFull;
            }
            else if (bundle.EmptyProduct != null)
            {
                productDescription = bundle.EmptyProduct.GetProductDescription();
                view.MaterialNumber = bundle.MatNrEmpty;
            }
            else
            {
                view.MaterialNumber = bundle.MatNrFull;
                view.ProductDescription = string.Empty;
            }

            if (productDescription != null)
            {
                view.ProductDescription = productDescription.Description;
            }

            // In the Testing transaction the barcode cannot be changed. Fields stay changeable
            // there only for users who are also permitted MasterdataMaintenance.
            view.ChangeBarcodeEnabled = !(session.Transaction.Transaction).Equals(Transactions.Testing);
            view.Changeable = !(session.Transaction.Transaction).Equals(Transactions.Testing)
                                || session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance);
        }
        /// <summary>
        /// A scan fills whichever of customer number, container number or valve serial has focus.
        /// With none of these focused it goes to the material number, but only when product editing
        /// is enabled; otherwise it is dropped. The scanner is re-enabled afterwards.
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
            else if (view.ValveSerNumberFocused)
            {
                view.ValveSerNumber = barcode;
            }
            else if (view.ProductEnabled)
            {
                view.MaterialNumber = barcode;
            }
            SetScanner(true);
        }


        /// <summary>
        /// Validates and saves the bundle, then chooses where to go next. CheckBundle runs only
        /// when the view is changeable; otherwise the view's values are not copied into the bundle
        /// at all.
        /// </summary>
        protected void OkClicked()
        {
            if (view.Changeable)
            {
                if (!CheckBundle())
                {
                    view.SetInputFocus();
                    return;
                }
            }

            // Testing path: save, optionally switch a full container to empty, then either go to
            // barcode change when the test passed or complete the test and return to the test
            // list.
            if (session.Transaction.Transaction.Equals(Transactions.Testing))
            {
                if (UpdateBundle())
                {
                    // A full tested container is handled here only when RETEST_QA_STLOC has no
                    // value. Users allowed to change the container state are asked whether to
                    // switch it; other users get a message and stay on the screen.
                    if (session.Testing.Container.IsFull
                        && session.User.GetParameterValue("RETEST_QA_STLOC").Equals(string.Empty))
                    {
                        if (session.User.IsAllowedToChangeContainerState(true))
                        {
                            BabelDialogResult dialogResult = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"),
                                                                string.Empty,
                                                                BabelMessageBoxButtons.YesNo);
                            switch (dialogResult)
                            {
                                case BabelDialogResult.Yes:
                                    {
                                        try
                                        {
                                            MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
                                            MdmSwitchContainerType command = new MdmSwitchContainerType(operation, session.ScannedContainer, false);

                                            IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                                            controller.Process(false);
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error("MdmInputBundleDataAction - SwitchStatusOperation(1)", ex);
                                            // A failed switch is logged and ends OK early, leaving
                                            // BundleArrangement set.
                                            return;
                                        }
                                    }
                                    break;
                                default:
                                    // Any answer other than Yes keeps the user on this screen.
                                    return;
                            }
                        }
                        else
                        {
                            BabelAppContext.BabelContext.Dialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));
                            return;
                        }
                    }
                    
                    // Cleared only after a successful save, so a failed save keeps the arrangement
                    // for another try.
                    session.BundleArrangement = null;
                    if (session.Testing.Passed)
                    {
                        Navigate("mdmChangeBarcodeView");
                    }
                    else
                    {
                        // If CompleteTesting returns false, no navigation happens and the user
                        // stays here.
                        if (session.CompleteTesting(session.Testing))
                        {
                            session.Testing.SetContainerProcessed(session.ScannedContainer);
                            Navigate("testContainerListView");
                        }    
                    }
                }
                else
                {
                    view.SetInputFocus();
                }
            }
            else
            {
                // A temporary barcode sends the user straight to the change-barcode screen without
                // calling UpdateBundle.
                if (session.BarcodeFormatter.IsBarcodeTemporary(bundle))
                {
                    Navigate("mdmChangeBarcodeView");
                }
                else
                {
                    if (!UpdateBundle())
                    {
                        view.SetInputFocus();
                        return;
                    }

                    session.BundleArrangement = null;

                    session.TemplateContainer = this.bundle;
                    // When a temporary container was also scanned, the user may map it onto the
                    // scanned container. On Yes the mapping runs and the flow continues to barcode
                    // change, and an aborted mapping stays here. On No the code falls through to
                    // the normal return below.
                    if (session.ScannedTemporaryContainer != null)
                    {
                        BabelDialogResult dialogResult;
                        dialogResult = BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode),
                                                session.ScannedTemporaryContainer.Barcode, BabelMessageBoxButtons.YesNo);

                        if (dialogResult.Equals(BabelDialogResult.Yes))
                        {
                            MapContainerOperation operation = new MapContainerOperation();
                            ICommand command = new MapContainer(operation, session.ScannedTemporaryContainer, session.ScannedContainer);

                            IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                            try
                            {
                                controller.Process(false);
                            }
                            catch (ActionAbortedException) { return; }

                            Navigate("mdmChangeBarcodeView");
                            return;
                        }
                    }

                    // Returns to the marked screen if one exists, otherwise one step back in
                    // history.
                    if (BabelAppContext.BabelContext.Navigator.HasReturnMark())
                    {
                        BabelAppContext.BabelContext.Navigator.BackToLastMark();
                    }
                    else
                    {
                        BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                    }
                }
            }
        }

        /// <summary>
        /// Validates the input and copies it into the bundle before leaving for the change-barcode
        /// screen; nothing is saved here. A GotoMdmException is swallowed, which leaves the user on
        /// this screen.
        /// </summary>
        protected void ChangeBarcodeClicked()
        {
            try
            {
                if (CheckBundle())
                {
                    Navigate("mdmChangeBarcodeView");
                }
                else
                {
                    view.SetInputFocus();
                    return;
                }
            }
            catch (Exceptions.GotoMdmException)
            {
            }
        }

        protected void BundelingClicked()
        {
            Navigate("mdmArrangeBundleView");
        }

        /// <summary>
        /// Removes all cylinders from a non-temporary bundle and saves it. With
        /// UPDATE_CYL_ON_BUNDLE_MAINT active, each cylinder whose company, plant, storage location
        /// or stock type differs from the bundle is first aligned and saved. The first failed
        /// cylinder save stops everything before any unlock or clear.
        /// </summary>
        protected void BreakBundleClicked()
        {
            if (bundle.IsTempCont)
            {
                return;
            }

            if (session.User.ParameterActive("UPDATE_CYL_ON_BUNDLE_MAINT"))
            {
                foreach (Cylinder item in bundle.Cylinder)
                {
                    if (!item.CompanyCode.Equals(bundle.CompanyCode)
                        || !item.Plant.Equals(bundle.Plant)
                        || !item.StorageLoc.Equals(bundle.StorageLoc)
                        || !item.StockType.Equals(bundle.StockType))
                    {
                        item.CompanyCode = bundle.CompanyCode;
                        item.Plant = bundle.Plant;
                        item.StorageLoc = bundle.StorageLoc;
                        item.StockType = bundle.StockType;

                        if (!session.UpdateContainer(item))
                        {
                            return;
                        }
                    }
                }
            }

            // Must come before Clear, because UnlockCylinders reads bundle.Cylinder.
            UnlockCylinders();
            bundle.Cylinder.Clear();
            // PropertyChanged is reset only on success, so a later UpdateBundle tries a failed
            // save again.
            if (session.SaveContainer(bundle))
            {
                bundle.PropertyChanged = false;
            }
        }

        /// <summary>
        /// Processing info, like the messages in MaintainMessageClicked, opens only for a saved
        /// bundle with a ContainerId.
        /// </summary>
        protected void WorkInfoClicked()
        {
            if (!bundle.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmShowProcessingInfoView");
            }
        }

        /// <summary>
        /// Recomputes the description and valve-serial visibility from the typed material number.
        /// An unknown number, or a product without a description, clears the description.
        /// </summary>
        protected void ProductNumberChanged()
        {
            Product product = session.GetProduct(view.MaterialNumber);
            ProductDescription description = null;
            if (product != null)
            {
                description = product.GetProductDescription();
            }
            if (description != null)
            {
                view.ProductDescription = description.Description;
            }
            else
            {
                view.ProductDescription = string.Empty;
            }

            SetValveSerNumberVisibility(product);
        }

        /// <summary>
        /// Copies the view's input into the bundle, validates it and lets ErrorsHandled resolve any
        /// errors. Returns false on a bad date, on unresolved errors, on a GotoMdmException or when
        /// SetTextOnCyl fails. Fields are written before validation, so a false result can leave
        /// the bundle partly updated.
        /// </summary>
        protected bool CheckBundle()
        {
            // When MDM_AUTO_DATES4CUSTOMER is active and a new bundle has a customer but no date,
            // the next inspection date defaults to one year from today. It uses the current
            // culture's short date format.
            if (session.User.ParameterActive("MDM_AUTO_DATES4CUSTOMER")
                && bundle.ContainerId.Equals(string.Empty)
                && !view.CustomerNumber.Equals(string.Empty)
                && view.NextImpDate.Equals(string.Empty))
            {
                view.NextImpDate = DateTime.Now.Date.AddYears(1).ToShortDateString();
            }

            try
            {
                // A date that StringUtil cannot parse aborts with a dialog showing the rejected
                // text.
                bundle.NextImpDate = StringUtil.ConvertDate(view.NextImpDate);
            }
            catch (Exceptions.WrongDateFormatException ex)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("INVAL_BOOKING_DATE") + ": " + ex.Date);
                log.Debug("MdmInputBundleDataAction - CheckBundle", ex);
                return false;
            }

            bundle.Barcode = view.Barcode;
            // Upper-cased with the current culture's casing rules.
            bundle.ContainerNumb = view.ContainerNumb.ToUpper();
            bundle.CustomerNumber = view.CustomerNumber;

            // Products are resolved again from the entered material number when it matches neither
            // the empty nor the full material number, or when the full material number is empty.
            // Both products are cleared first, so FindProductMapping starts from nothing.
            if (!bundle.MatNrEmpty.Equals(view.MaterialNumber)
                && !bundle.MatNrFull.Equals(view.MaterialNumber)
                || (bundle.MatNrFull.Equals(string.Empty) || bundle.MatNrFull.Equals(string.Empty)))
            {
                bundle.EmptyProduct = null;
                bundle.FullProduct = null;
                ProductUtil.Instance.FindProductMapping(view.MaterialNumber, bundle);
            }
            bundle.TextOnCyl = view.TextOnCyl;
            bundle.StampedFor = view.StampedFor;
            bundle.OriginCode = view.OriginCode;
            bundle.ValveSerNumber = view.ValveSerNumber;

            ResetTempBCFlag(bundle);

            IValidator validator = ValidatorFactory.Instance.GetValidator(bundle);
            try
            {
                // Validation always uses MasterdataMaintenance rules, even inside the Testing
                // transaction.
                validator.Validate(Transactions.MasterdataMaintenance);
            }
            catch (Validating.Validators.Exceptions.IncompleteChildException) { /*shalln't occur*/ }

            try
            {
                if (validator.HasErrors)
                {
                    // ErrorsHandled receives the scanned deliverable when there is one, otherwise
                    // this action.
                    if (!ErrorsHandled((session.ScannedDeliverable == null) ? (object)this : session.ScannedDeliverable, 
                    validator.Errors, Transactions.MasterdataMaintenance, bundle))
                    {
                        return false;
                    }
                }
            }
            catch (Exceptions.GotoMdmException)
            {
                return false;
            }

            try
            {
                // Runs only after validation has passed; any exception from it is logged and
                // rejects the bundle.
                SetTextOnCyl();
            }
            catch (Exception ex)
            {
                log.Debug("Exception: SetTextOnCyl", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The cylinders are copied into a new list because List&lt;Cylinder&gt; cannot be passed
        /// where List&lt;IContainer&gt; is expected.
        /// </summary>
        protected void UnlockCylinders()
        {
            List<IContainer> cylinders = new List<IContainer>();

            foreach (Cylinder cylinder in bundle.Cylinder)
            {
                cylinders.Add(cylinder);
            }
            session.UnlockContainers(cylinders);
        }

        /// <summary>
        /// Cancel unlocks the cylinders and drops the pending arrangement, so the next visit starts
        /// again from session.ScannedBundle.
        /// </summary>
        public override void CancelClicked()
        {
            UnlockCylinders();
            session.BundleArrangement = null;

            base.CancelClicked();
        }

        protected void MaintainMessageClicked()
        {
            if (!bundle.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmContainerMessagesView");
            }
        }

        #endregion
        #region Private Function
        /// <summary>
        /// For a customer-owned bundle with an empty cylinder text, fills it with Name1 of the
        /// customer's contact. Contact type "AG" is tried first and "WE" second, both looked up by
        /// the customer number in internal format. Setting PropertyChanged makes UpdateBundle save
        /// the new text.
        /// </summary>
        private void SetTextOnCyl()
        {
            string customerNoInternalFormat = StringUtil.ConvertCustomerNumberToInternalFormat(bundle.CustomerNumber);
            if (bundle.IsCustomerOwned
                && bundle.TextOnCyl.Equals(string.Empty))
            {

                Customer customer = session.GetCustomer(bundle.CustomerNumber, string.Empty, string.Empty);
                if (customer != null)
                {
                    CustomerContact contact = customer.GetContact("AG", customerNoInternalFormat);
                    if (contact == null)
                    {
                        contact = customer.GetContact("WE", customerNoInternalFormat);
                    }

                    if (contact != null)
                    {
                        bundle.TextOnCyl = contact.Name1;
                        bundle.PropertyChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the customer search workflow starting from the entered number. An abort keeps the
        /// old number; otherwise the number the search left in session.FoundCustomerNumber replaces
        /// it.
        /// </summary>
        protected void SearchCustomerClicked()
        {
            try
            {
                SearchCustomerOperation operation = new SearchCustomerOperation();
                ICommand command = new SearchCustomer(operation, view.CustomerNumber, "WE");

                IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process();
            }
            catch (ActionAbortedException)
            {
                view.SetInputFocus();
                return;
            }
            view.CustomerNumber = session.FoundCustomerNumber;
        }

        /// <summary>
        /// Saves only when PropertyChanged is set; an unchanged bundle counts as success. A new
        /// bundle flagged with BookSapGoodsReceipt gets a goods-receipt booking after a successful
        /// save. Failures of that booking are only logged and do not change the result.
        /// </summary>
        protected bool UpdateBundle()
        {
            if (bundle.PropertyChanged)
            {
                // Evaluated before SaveContainer runs, so the decision reflects the bundle as it
                // was before the save.
                bool blnBookNewGoodsReceipt = bundle.ContainerId.Equals(string.Empty) && bundle.BookSapGoodsReceipt;
                if (session.SaveContainer(bundle))
                {
                    bundle.PropertyChanged = false;
                    if (blnBookNewGoodsReceipt)
                    {
                        //Zurbuchung
                        try
                        {
                            // GR
                            ContainerMdmBookSapGoodsReceiptOperation operation = new ContainerMdmBookSapGoodsReceiptOperation();
                            ContainerMdmBookSapGoodsReceipt command = new ContainerMdmBookSapGoodsReceipt(operation, bundle);

                            IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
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
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Visibility follows the full variant, so a product not flagged full is first mapped to
        /// its full product. The field shows when MDM configuration allows it and either the full
        /// product is batch-managed or MDM_VALVE_SERIAL_ALL_PRODUCTS is active. A non-empty serial
        /// number in the view keeps it visible regardless, because || binds looser than &amp;&amp;.
        /// </summary>
        protected void SetValveSerNumberVisibility(Product product)
        {
            Product fullProduct = product;
            if (product != null && !product.IsFull)
            {
                fullProduct = (session.GetProduct(session.ProductMapper.GetFull(product.ProductNumber)));
            }

            view.ValveSerNumberVisible
                = session.MdmScreenPropertyIsVisible(MdmScreenConfig.Valvesernumber)
                    && ((fullProduct != null && fullProduct.IsBatchManaged) || session.User.ParameterActive("MDM_VALVE_SERIAL_ALL_PRODUCTS"))
                    || !view.ValveSerNumber.Equals(string.Empty);
            view.Refresh();
        }
        #endregion
    }
}
