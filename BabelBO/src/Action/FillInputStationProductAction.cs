/*
 * Drives the filling start screen, where the user picks a filling station, a product or product
 * group, a booking date and a storage location, all held on session.FillBatch. Perform labels the
 * view, wires the buttons and the Enter and Escape keys, and InitData fills the fields from the
 * batch and from the station and product remembered in the session. A typed or scanned product
 * number is resolved by GetProductInformation into a Product or ProductGroup and stored on the
 * batch by SetProductInformation. OkClicked reads the station, resolves the product again, checks
 * station permission, calibration and date, then routes to process order entry, barcode scanning
 * or quantity entry.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;


namespace Vallalor.Babel.Action
{
    public class FillInputStationProductAction : AContainerAction
    {
        private IFillInputStationProductView view;


        public override void Navigate(string nextView)
        {
            // The entered station and product are copied to the session before every navigation.
            // InitData uses them to prefill the view when this screen is shown again.
            session.ActualFillingProduct = view.ProductNumber;
            session.ActualFillingStation = view.FillingStation;
            // The scanner is switched off on leaving; Perform and BarcodeScanned switch it back
            // on.
            SetScanner(false);
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }


        public override void Perform(IBabelView view)
        {
            this.view = view as IFillInputStationProductView;
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("FILLING");
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            this.view.Show();
            this.view.SelectFillingStationLabelText = manager.GetString("MODHEAD_CHOOSE_STATION");
            this.view.FillingStationNoLabelText = manager.GetString("STATIONNR") + ":";
            this.view.SelectProductLabelText = manager.GetString("MODHEAD_CHOOSE_PRODUCT");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR") + ":";
            this.view.OkButtonText = manager.GetString("OK");
            this.view.SearchButtonText = manager.GetString("BUTTON_SEARCH_PRODUCT");
            this.view.BookingDateLabelText = manager.GetString("MODHEAD_BOOKINGDATE");
            this.view.ReserveTimeLabelText = manager.GetString("BOOKINGDATE") + ":";
            this.view.StorageLocationLabelText = manager.GetString("STORAGE_LOCATION");

            // Handlers are attached only while OkButtonClicked is null, so calling Perform again
            // on the same view does not subscribe them twice. OK starts disabled until a product
            // number resolves in ProductNumberChanged.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.SearchButtonClicked += new ButtonClicked(SearchClicked);

                this.view.ProductNumberChangedEvent += new ButtonClicked(ProductNumberChanged);
                this.view.OkButtonEnabled = false;
            }
            SetScanner(true);
            InitData();
            view.SetInputFocus();
        }

        protected override void TasksOnInitialization()
        {
            session.UnlockAll();
        }


        protected void InitData()
        {
            view.FillingStation = string.Empty;
            // The batch is created on first entry. A remembered station is then only shown in the
            // view, while otherwise the user's default station is set on the batch itself. The
            // booking date starts as today's date converted by StringUtil. Clear is called on
            // every batch, whether new or reused.
            if (session.FillBatch == null)
            {
                session.FillBatch = new Process.FillBatch();
                if (!session.ActualFillingStation.Equals(string.Empty))
                {
                    view.FillingStation = session.ActualFillingStation;                    
                }
                else
                {
                    session.FillBatch.FillingStation = session.User.FillingStation;
                }
                session.FillBatch.BookingDate = StringUtil.ConvertDate(System.DateTime.Now);
            }

            session.FillBatch.Clear();

            // A station held by the batch overrides the remembered station shown just above.
            if (session.FillBatch.FillingStation != null)
            {
                view.FillingStation = session.FillBatch.FillingStation.FillStation;
            }

            // The batch's storage location is read before the loop. If it is null, the first of
            // the plant's storage locations is preselected. Example: the batch has none and the
            // plant has L1 and L2, so L1 is selected and both are listed.
            StorageLocation storageLocation = session.FillBatch.StorageLocation;


            // Product precedence: first the batch's product; otherwise the remembered product
            // number, run through ProductNumberChanged so that the description and the OK button
            // are updated; otherwise both fields are cleared.
            if (session.FillBatch.Product != null)
            {
                view.ProductNumber = session.FillBatch.Product.ProductNumber;
            }
            else if (!session.ActualFillingProduct.Equals(string.Empty) && session.FillBatch.Product == null)
            {
                view.ProductNumber = session.ActualFillingProduct;
                ProductNumberChanged();
            }
            else
            {
                view.ProductNumber = string.Empty;
                view.Description = string.Empty;
            }

           
            view.BookingDate = session.FillBatch.BookingDate;
            // The booking date field is editable only when the user has the ALLOW_FILL_DATE_CHANGE
            // parameter.
            view.BookingDateEnabled = session.User.ParameterActive("ALLOW_FILL_DATE_CHANGE");

            view.ClearStorageLocations();

            foreach (StorageLocation storage in session.Plant.StorageLocations)
            {
                if (storageLocation == null)
                {
                    storageLocation = storage;
                }
                view.AddStorageLocation(storage);
            }

            view.StorageLocation = storageLocation;

        }


        /// <summary>
        /// Runs a chain of checks in order: product resolved, station read, product resolved again,
        /// station permission, calibration, then date. A failed check returns at once.
        /// ActionAbortedException is swallowed silently, and any other exception is only logged,
        /// before focus returns to the input.
        /// </summary>
        protected void OkClicked()
        {

            try
            {
                // Without resolved product information nothing happens apart from refocusing; no
                // dialog is shown.
                if (!session.FillBatch.IsProductInformationAvailable)
                {
                    view.SetInputFocus();
                    return;
                }

                // The station number is uppercased in the view before the lookup, so the user sees
                // the normalized value.
                view.FillingStation = view.FillingStation.ToUpper();
                Workflow.Operation.ReadFillingStationOperation operation = new Vallalor.Babel.Workflow.Operation.ReadFillingStationOperation();
                Workflow.Command.ICommand command = new Workflow.Command.ReadFillingStation(operation, view.FillingStation, session.User);
                Workflow.IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false); 
    
                // This second resolution uses simpleCheck false. After ReadFillingStation the
                // batch may hold a station, so a configurable or ice bin product can reach the
                // product-or-group choice. If nothing resolves, the method returns without
                // refocusing.
                if (!SetProductInformation(GetProductInformation(view.ProductNumber, false)))
                {
                    return;
                }

                if (!session.FillBatch.IsSelectedProductAllowedAtFillstation)
                {
                    // The message names the product number when a single product is specified,
                    // otherwise the group's description, together with the station code.
                    BabelAppContext.BabelContext.Dialog.Show(
                       string.Format(manager.GetString("ERROR_FILLSTATION_PRODUCT"), 
                       session.FillBatch.IsProductSpecified ? session.FillBatch.Product.ProductNumber : session.FillBatch.ProductGroup.GetDescription(),
                       session.FillBatch.FillingStation.FillStation));
                    view.SetInputFocus();
                    return;
                }

                if (!session.FillBatch.IsCalibrationOk)
                {
                    BabelAppContext.BabelContext.Dialog.Show(manager.GetString("FILLING_ERROR_NO_CALIBRATION"));
                    view.SetInputFocus();
                    return;
                }

                session.FillBatch.StorageLocation = view.StorageLocation;

                try
                {
                    // The entered date is normalized by StringUtil.ConvertDate and written back to
                    // both the view and the batch. A WrongDateFormatException shows the offending
                    // date and keeps the user on this screen.
                    view.BookingDate = StringUtil.ConvertDate(view.BookingDate);
                    session.FillBatch.BookingDate = view.BookingDate;
                }
                catch (Vallalor.Babel.Exceptions.WrongDateFormatException ex)
                {
                    BabelAppContext.BabelContext.Dialog.Show(
                        manager.GetString("WRONG_DATE_FORMAT") + 
                        ": " + 
                        ex.Date);
                    view.SetInputFocus();
                    return;
                }

                // Configurable batches go to process order entry. Batches with a specified product
                // first read a process order for the batch's filling and inspection plan, and move
                // on only if one was found: tracked handling goes to barcode scanning with the
                // required container type, other handling to quantity entry. Group-only batches go
                // straight to barcode scanning.
                if (session.FillBatch.IsConfigurable)
                {
                    Navigate("fillEnterProcessOrderView");
                }
                else
                {

                    if (session.FillBatch.IsProductSpecified)
                    {
                        Workflow.Operation.ReadProcessOrderOperation operationProcessOrder 
                            = new Workflow.Operation.ReadProcessOrderOperation();

                        command
                            = new Workflow.Command.ReadProcessOrder(operationProcessOrder, session.FillBatch.GetFilling(),
                            session.FillBatch.InspectionPlan);

                        controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);

                        if (session.FillBatch.GetFilling().ProcessOrder != null)
                        {
                            if (session.FillBatch.IsTrackedHandling)
                            {
                                session.SelectedContainerType = session.FillBatch.RequiredContainerType;
                                Navigate("fillScanBarcodeView");
                            }
                            else
                            {
                                Navigate("glEnterQuantityView");
                            }
                        }
                    }
                    else
                    {
                        session.SelectedContainerType = session.FillBatch.RequiredContainerType;
                        Navigate("fillScanBarcodeView");
                    }
                }
            }
            catch (Workflow.Operation.Exceptions.ActionAbortedException)
            {
            }
            catch (System.Exception ex)
            {
                log.Error("FillInputStationProductAction - OkClicked", ex);
            }
            // Reached after a navigation, after a caught exception, or when no process order was
            // found; the early validation returns set focus themselves or skip this.
            view.SetInputFocus();
        }


        /// <summary>
        /// The command captures the typed station string when it is constructed. The view is then
        /// overwritten with the user's FillStation, and storage location and booking date are
        /// copied to the batch before processing. On abort or error the user stays here with focus
        /// reset; otherwise the product search view opens.
        /// </summary>
        protected void SearchClicked()
        {
            try
            {
                Workflow.Operation.ReadFillingStationOperation operation = new Vallalor.Babel.Workflow.Operation.ReadFillingStationOperation();
                Workflow.Command.ReadFillingStation command = new Workflow.Command.ReadFillingStation(operation, view.FillingStation, session.User);
                Workflow.IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command); 


                view.FillingStation = session.User.FillStation;
                session.FillBatch.StorageLocation = view.StorageLocation;
                session.FillBatch.BookingDate = view.BookingDate;

                controller.Process(false);

            }
            catch (Workflow.Operation.Exceptions.ActionAbortedException)
            {
                view.SetInputFocus();
                return;
            }
            catch (System.Exception ex)
            {
                log.Error("FillInputStationProductAction - SearchClicked", ex);
                view.SetInputFocus();
                return;
            }
            Navigate("fillSearchProductView");
        }

        protected void ProductNumberChanged()
        {
            // simpleCheck true skips the station-dependent choice and its dialog, so typing never
            // prompts. If the number resolves to a group, the field is replaced by the group's
            // GasCode and the group description is shown. For a product, its description is shown.
            // If nothing resolves, OK is disabled and the description is cleared.
            object productInformation = GetProductInformation(view.ProductNumber, true);
            if (SetProductInformation(productInformation))
            {
                view.OkButtonEnabled = true;
                
                if (productInformation is ProductGroup)
                {
                    ProductGroup productGroup = productInformation as ProductGroup;
                    view.ProductNumber = productGroup.GasCode;
                    view.Description = productGroup.GetDescription();
                }
                else if (productInformation is Product)
                {
                    Product product = productInformation as Product;
                    ProductDescription productDescription = product.GetProductDescription();
                    view.Description = productDescription.Description;
                }
            }
            else
            {
                view.OkButtonEnabled = false;
                view.Description = string.Empty;
            }
        }


        /// <summary>
        /// Null clears the batch's product group and returns false. A ProductGroup or a Product is
        /// stored on the batch and returns true. Any other type returns false and leaves the batch
        /// unchanged.
        /// </summary>
        protected bool SetProductInformation(object productInformation)
        {
            if (productInformation == null)
            {
                session.FillBatch.SetProductGroup(null);
                return false;
            }

            if (productInformation is ProductGroup)
            {
                ProductGroup productGroup = productInformation as ProductGroup;
                session.FillBatch.SetProductGroup(productGroup);
                return true;
            }
            
            if (productInformation is Product)
            {
                Product product = productInformation as Product;
                session.FillBatch.SetProduct(product);
                return true;
            }

            return false;
        }

        public override void CancelClicked()
        {
            // The batch is discarded, so the next InitData builds a fresh one dated today.
            session.FillBatch = null;
            base.CancelClicked();
        }


        protected override void BarcodeScanned(string barcode)
        {
            // When the station field has focus, the barcode is taken as the station number.
            // Otherwise, with SCAN_CONTAINER4PRODUCT_NO active, the barcode is looked up as a
            // container and its material number is used. Without that parameter the barcode itself
            // becomes the product number.
            if (view.FillingStationFocused)
            {
                view.FillingStation = barcode;
            }
            else if (session.User.ParameterActive("SCAN_CONTAINER4PRODUCT_NO"))
            {
                log.Debug("Barcode 4 product scanned: " + barcode);

                try
                {
                    Workflow.Operation.ContainerScannedOperation operation = new Vallalor.Babel.Workflow.Operation.ContainerScannedOperation();
                    Workflow.Command.ContainerScanned command = new Vallalor.Babel.Workflow.Command.ContainerScanned
                        (operation, barcode, ContainerType.None, "X", false);
                    Workflow.IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process(false);

                    if (session.ScannedContainer != null)
                    {
                        // An ice bin supplies its content material number, any other container its
                        // full material number, and an untracked item its product number. If none
                        // was found, a dialog reports the barcode.
                        if (session.ScannedContainer is IceBin)
                        {
                            view.ProductNumber = (session.ScannedContainer as IceBin).ContentMatNr;
                        }
                        else
                        {
                            view.ProductNumber = session.ScannedContainer.MatNrFull;
                        }
                    }
                    else if (session.ScannedUntracked != null)
                    {
                        view.ProductNumber = session.ScannedUntracked.ProductNumber;
                    }
                    else
                    {
                        BabelAppContext.BabelContext.Dialog.Show(
                            string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), barcode));
                    }
                }
                catch (Workflow.Operation.Exceptions.NoContainerFoundException)
                {
                    BabelAppContext.BabelContext.Dialog.Show(
                        string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), barcode));
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                view.ProductNumber = barcode;
            }
            view.SetInputFocus();
            // The scanner is re-enabled after every scan, including failed lookups whose
            // exceptions were swallowed.
            SetScanner(true);
        }

        /// <summary>
        /// Delivers a product information. If available returns a ProductGroup, otherwise a Product. If the user does not have rights to fill
        /// only product group return null
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="simpleCheck">Simple check will skip the check at a filling station. Used on first input</param>
        private object GetProductInformation(string number, bool simpleCheck)
        {
            Product product = session.GetProduct(number);
            ProductGroup productGroup = null;

            // Product groups are considered only when the user has the FILLING_USE_PRODUCT_GROUPS
            // parameter and the GroupFilling transaction; otherwise the product lookup result is
            // returned, which may be null.
            if(session.User.ParameterActive("FILLING_USE_PRODUCT_GROUPS") &&
                session.User.Credentials.IsValidTransaction(Transaction.Transactions.GroupFilling))
            {

                // For a known plain product, the group comes from the product's own group code,
                // and only if the product is tracked and has the standard number length. An
                // unknown number, or an ice bin or configurable product, is looked up directly as
                // a group code.
                if(product !=null && !product.IsIceBinContent && !product.IsConfigurable)
                {
                    if (product.IsTracked && product.IsStandardProductNumberLength)
                    {
                        productGroup = ProductGroupUtil.Instance.GetProductGroup(product.ProductGroup);
                    }
                }
                else
                {
                    productGroup = ProductGroupUtil.Instance.GetProductGroup(number);
                }
            }

            // Decision order: no group gives the product, which may be null. A group without a
            // product gives the group. A quick check, or no batch or station, gives the group. A
            // configurable or ice bin product asks GetProductInformation4Special. Anything else
            // gives the group. Example: a tracked product with standard length and a known group
            // yields the group in both modes.
            if (productGroup == null)
            {
                return product;
            }

            if (product == null)
            {
                return productGroup;
            }

            if (simpleCheck || session.FillBatch == null || session.FillBatch.FillingStation == null)
            {
                return productGroup;
            }

            if (product.IsConfigurable || product.IsIceBinContent)
            {
                return GetProductInformation4Special(product, productGroup, number);

            }

            return productGroup;
        }


        /// <summary>
        /// With a station, if only the product is allowed the product is returned, and if the group
        /// alone or neither is allowed the group is returned. When both are allowed, or there is no
        /// station, the user is asked: Yes picks the product, any other answer the group. The
        /// dialog text depends on whether the product is ice bin content or configurable.
        /// </summary>
        private object GetProductInformation4Special(Product product, ProductGroup productGroup, string number)
        {
            if (session.FillBatch.FillingStation != null)
            {
                bool isProductOk = session.FillBatch.FillingStation.AllowsProduct(product);
                bool isProductGroupOk = session.FillBatch.FillingStation.AllowsProductGroup(productGroup);

                if (isProductOk && !isProductGroupOk)
                {
                    return product;
                }
                else if (!isProductOk)
                {
                    if (isProductGroupOk)
                    {
                        return productGroup;
                    }
                }

                if (!isProductOk && !isProductGroupOk)
                {
                    return productGroup;
                }
            }

            BabelDialogResult res = BabelAppContext.BabelContext.Dialog.Show(
                  string.Format(product.IsIceBinContent ?
                  manager.GetString("DIALOG_FILLING_ICEBIN_OR_GROUP") :
                  manager.GetString("DIALOG_FILLING_CONFIGURABLE_OR_GROUP"), number),
                  string.Empty, BabelMessageBoxButtons.YesNo);

            if (res.Equals(BabelDialogResult.Yes))
            {
                return product;
            }
            return productGroup;
        }


    }
}
