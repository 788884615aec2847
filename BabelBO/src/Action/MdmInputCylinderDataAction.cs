/*
 * Shows and edits the master data of the cylinder stored in session.ScannedCylinder. Perform sets
 * the labels and handlers, then InitData fills the choice lists and copies the cylinder into the
 * fields; TasksOnInitialization applies a barcode that changed in the session. OkClicked copies
 * the fields back, checks numbers against caps, validates the cylinder, and then either hands over
 * to the barcode change view or saves changed data and may book a goods receipt. After that it
 * unlocks the cylinder or keeps it as a template, offers to map a scanned temporary container, and
 * returns through the navigator. The cylinder field is the state that all of these steps share.
 */
using System;
using System.Text;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Util;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{
    public class MdmInputCylinderDataAction : AContainerAction
    {
        /// <summary>
        /// Set by Perform and read by every handler, so no handler can run before Perform.
        /// </summary>
        IMdmInputCylinderDataView view;
        /// <summary>
        /// Loaded by InitData from the session; it can be null, in which case InitData has already
        /// stepped back.
        /// </summary>
        Cylinder cylinder;

        public override void Navigate(String nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // Raised before InitData, which sets it back to false when no scanned cylinder exists.
            requiresTasksOnInitialization = true;

            this.view = view as IMdmInputCylinderDataView;
            this.view.BarcodeNoLabelText = manager.GetString("BARCODE");
            this.view.StampedForLabelText = manager.GetString("STAMPEDFOR");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.TextOnCylLabelText = manager.GetString("OWNER");
            this.view.ContainerNumberLabelText = manager.GetString("OWNERNR");
            this.view.ManufacturerLabelText = manager.GetString("MANUFACTURER");
            this.view.ManufCylNumberLabelText = manager.GetString("MANUFACTURERNR");
            this.view.WorkingPressureLabelText = manager.GetString("WORKINGPRESSURE");
            this.view.WaterCapaLabelText = manager.GetString("CAPACITY");
            this.view.WeightLabelText = manager.GetString("WEIGHT");
            this.view.ActualTareLabelText = manager.GetString("TARA1");
            this.view.ManufacturerDateLabelText = manager.GetString("MANUFDATE");
            this.view.TestDateLabelText = manager.GetString("TESTDATE");
            this.view.CompleteTareLabelText = manager.GetString("COMPLETETARE");
            this.view.TestPressureLabelText = manager.GetString("TESTPRESSURE");
            this.view.CertifNumberLabelText = manager.GetString("CERTICATENUMBER");
            this.view.ManufBatchLabelText = manager.GetString("MANUFBATCH");
            this.view.OriginCodeLabelText = manager.GetString("ORIGINCODE");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.ValveSerNumberLabelText = manager.GetString("VALVESERNUMBER");
            this.view.PorousMassLabelText = manager.GetString("POROUS_MASS");
            this.view.SearchCustomerButtonText = manager.GetString("SEARCH");

            this.view.ManufacturerName = string.Empty;
            this.view.ProductDescription = string.Empty;
            this.view.ManufacturerName = string.Empty;
            this.view.CustomerNumberVisible = true;
            this.view.ProductEnabled = true;

            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");

            // The null check keeps all five handlers from being registered twice when Perform is
            // called again on the same view.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CancelButtonClickedEvent += new ButtonClicked(CancelClicked);
                this.view.ProductNumberChangedEvent += new ButtonClicked(ProductNumberChanged);
                this.view.TextOnCylChangedEvent += new ButtonClicked(TextOnCylChanged);
                this.view.SearchCustomerButtonClickedEvent += new ButtonClicked(SearchCustomerClicked);
            }
            // Set here and again in InitData once the cylinder has been loaded.
            this.view.Barcode = session.Barcode;

            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            InitData();
            this.view.SetInputFocus();
            // An empty ContainerId is treated as a new cylinder and gets the create header; a null
            // cylinder gets the master data header.
            if (cylinder != null && cylinder.ContainerId.Equals(string.Empty))
            {
                BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("CREATE_CYLINDER");
            }
            else
            {
                BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_MASTERDATA_INPUT");
            }
            SetScanner(true);
            this.view.Show();
            this.view.RecomputeContainer();
        }

        /// <summary>
        /// When the session barcode differs from the cylinder's, a ChangeBarcode command is run.
        /// PropertyChanged is then cleared, so that a barcode change on its own does not make
        /// OkClicked save. If the change fails, the former barcode is written back to the cylinder,
        /// the session and the view. Any other exception only shows a dialog.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // check if barcode was changed on the view
            if (cylinder != null && !cylinder.Barcode.Equals(session.Barcode))
            {
                string formerBarcode = cylinder.Barcode;
                try
                {
                    ChangeBarcodeOperation op = new ChangeBarcodeOperation();
                    ChangeBarcode cb = new ChangeBarcode(op, cylinder, session.Barcode);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cb);
                    controller.Process(false);
                    cylinder.PropertyChanged = false;
                }
                catch (Vallalor.Babel.Workflow.Operation.Exceptions.BarcodeChangeFailedException)
                {
                    cylinder.Barcode = session.Barcode = view.Barcode = formerBarcode;
                }
                catch (Exception e)
                {
                    BabelAppContext.BabelContext.Dialog.Show(
                        string.Format("unexpected excepion occurs: {0}", e.Message)
                    );
                }
            }
        }

        /// <summary>
        /// The scan goes to the first focused field in the order customer number, certificate,
        /// container number, valve serial. With none of these focused, it goes to the material
        /// number only if the product is editable; otherwise it is dropped. In every case the
        /// scanner is re-enabled.
        /// </summary>
        protected override void BarcodeScanned(String barcode)
        {
            if (view.CustomerNumberFocused)
            {
                view.CustomerNumber = barcode;
            }
            else if (view.CertifNumberFocused)
            {
                view.CertifNumber = barcode;
            }
            else if (view.ContainerNumberFocused)
            {
                view.ContainerNumber = barcode;
            }
            else if (view.ValveSerNumberFocused)
            {
                view.ValveSerNumber = barcode;
            }
            else if(view.ProductEnabled)
            {
                view.MaterialNumber = barcode;
            }

            SetScanner(true);
        }

        /// <summary>
        /// Copies the view into the cylinder and validates it, then saves it or navigates. Every
        /// error path returns while keeping the view open; only the success path reaches the
        /// unlock, mapping and return steps at the end.
        /// </summary>
        protected void OkClicked()
        {
            try
            {
                // begin AUTO-Dates
                if (session.User.ParameterActive("MDM_AUTO_DATES4CUSTOMER") &&
                    cylinder.ContainerId.Equals(string.Empty) &&
                   !view.CustomerNumber.Equals(string.Empty) &&
                    view.NextImpDate.Equals(string.Empty) &&
                    view.ManufDate.Equals(string.Empty))
                {
                    // Only runs for a new cylinder with a customer number and both dates blank,
                    // while MDM_AUTO_DATES4CUSTOMER is active. The manufacture date becomes today
                    // and the next inspection date becomes the same day one year later, both in
                    // the current culture's short date format.
                    view.ManufDate = DateTime.Now.Date.ToShortDateString();
                    view.NextImpDate = DateTime.Now.Date.AddYears(1).ToShortDateString();
                }

                // The dates are copied after the automatic fill, so any generated values reach the
                // cylinder as strings.
                cylinder.NextImpDate = view.NextImpDate;
                cylinder.ManufDate = view.ManufDate;
                // end AUTO-Dates
                if (!cylinder.MatNrEmpty.Equals(view.MaterialNumber) || cylinder.MatNrFull.Equals(string.Empty))
                {
                    // The mapping is looked up again when the material number differs from the
                    // empty product's number, or when the full material number is empty; both
                    // products are cleared before the lookup.
                    cylinder.EmptyProduct = null;
                    cylinder.FullProduct = null;
                    ProductUtil.Instance.FindProductMapping(view.MaterialNumber, cylinder);
                }

                if (session.User.ParameterActive("MDM_USE_PRODUCT") &&
                    cylinder.EmptyProduct != null)
                {
                    // Blank test pressure and weight fields are filled from the empty product in
                    // en-US format, so GetValidDecimal, which also parses en-US, reads them back
                    // unchanged.
                    view.TestPressure = (view.TestPressure.Equals(string.Empty) ? cylinder.EmptyProduct.TestPressure.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) : view.TestPressure);
                    view.Weight = (view.Weight.Equals(string.Empty) ? cylinder.EmptyProduct.BrGew.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) : view.Weight);
                }

                cylinder.CustomerNumber = view.CustomerNumber;
                cylinder.TextOnCyl = view.TextOnCyl;
                // Container number, manufacturer cylinder number and certificate number are stored
                // in upper case.
                cylinder.ContainerNumb = view.ContainerNumber.ToUpper();

                // The chosen manufacturer name is turned back into an id through the session.
                cylinder.ManufacturerId = session.GetManufacturerId(view.ManufacturerName);

                cylinder.ManufCylNr = view.ManufCylNr.ToUpper();
                // Parsing in GetValidDecimal throws MaxValueException when a value is above its
                // cap.
                cylinder.WorkingPressure = GetValidDecimal(view.WorkingPressure, ABabelObjectConst.MaxWorkingPressure);
                // Empty or unparsable text becomes -1 rather than an error, so only values above a
                // cap stop the save.
                cylinder.TestPressure = GetValidDecimal(view.TestPressure, ABabelObjectConst.MaxTestPressure);
                cylinder.WaterCapa = GetValidDecimal(view.WaterCapa, ABabelObjectConst.MaxWaterCapa);
                cylinder.Weight = GetValidDecimal(view.Weight, ABabelObjectConst.MaxWeight);
                cylinder.ActualTare = GetValidDecimal(view.ActualTare, ABabelObjectConst.MaxActualTare);
                cylinder.CompleteTare = GetValidDecimal(view.CompleteTare, ABabelObjectConst.MaxCompleteTare);
                cylinder.StampedFor = view.StampedFor;
                cylinder.CertifNumber = view.CertifNumber.ToUpper();
                cylinder.ManufBatch = view.ManufBatch;
                cylinder.OriginCode = view.OriginCode;
                cylinder.ValveSerNumber = view.ValveSerNumber;

                try
                {
                    // Any exception here, such as a null porous mass selection, leaves PorousMassa
                    // unchanged.
                    cylinder.PorousMassa = view.PorousMass.PorousMassId;
                }
                catch { }

                ResetTempBCFlag(cylinder);
                IValidator validator = ValidatorFactory.Instance.GetValidator(cylinder);
                // The cylinder is validated for the master data maintenance transaction.
                validator.Validate(Transactions.MasterdataMaintenance);

                if (validator.HasErrors)
                {
                    try
                    {
                        // The scanned deliverable, or this action when there is none, is passed as
                        // context. A false result keeps the user on the view, and a
                        // GotoMdmException simply ends the method.
                        if (!ErrorsHandled(session.ScannedDeliverable == null ? (Object)this : session.ScannedDeliverable,
                                        validator.Errors, Transactions.MasterdataMaintenance, cylinder))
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
                // This runs after validation and before saving, so a text taken from the customer
                // contact is saved too; it marks the cylinder as changed.
                SetTextOnCyl();
                // A temporary barcode sends the user to the barcode change view before anything is
                // saved.
                if (session.BarcodeFormatter.IsBarcodeTemporary(cylinder))
                {
                    Navigate("mdmChangeBarcodeView");
                    return;
                }
                else
                {
                    // An unchanged cylinder skips the save but still goes on to the unlock and
                    // navigation steps.
                    if (cylinder.PropertyChanged)
                    {
                        // Worked out before saving, so the check sees the ContainerId as it was
                        // before the save.
                        bool firstCreation = cylinder.ContainerId.Equals(string.Empty) && cylinder.BookSapGoodsReceipt;

                        // A failed save keeps the view open with focus restored; a successful save
                        // clears PropertyChanged.
                        if (session.SaveContainer(cylinder))
                        {
                            cylinder.PropertyChanged = false;
                            if (firstCreation == true)
                            {
                                try
                                {
                                    ContainerMdmBookSapGoodsReceiptOperation sapOp = new ContainerMdmBookSapGoodsReceiptOperation();

                                    ContainerMdmBookSapGoodsReceipt ccmbsgr = new ContainerMdmBookSapGoodsReceipt(sapOp, cylinder);
                                    IWorkflowController contrSAP = BabelContext.WorkFlowControllerFactory.GetWorkflowController(ccmbsgr);
                                    // Failures of the goods receipt booking are only logged at
                                    // debug level, and the save already made stands.
                                    contrSAP.Process();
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
                }
            }
            catch (FormatException e)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                log.Debug("MdmInputCylinderDataAction - OkClicked", e);
                view.SetInputFocus();
                return;
            }
            catch (MaxValueException e)
            {
                // The dialog shows the value that was over its cap; focus is not reset here.
                BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_INVALID_VALUE"), e.Value.ToString()));
                return;
            }
            catch (InvalidCustomerNumberException)
            {
                // Only the cylinder's customer number is cleared; the text in the view stays.
                cylinder.CustomerNumber = string.Empty;
                return;
            }
            catch (Exception e)
            {
                BabelAppContext.BabelContext.Dialog.Show(e.Message);
                log.Error("MdmInputCylinderDataAction - OkClicked", e);
                view.SetInputFocus();
                return;
            }

            // With a session transaction other than the default, the cylinder is unlocked;
            // otherwise it becomes the session's template container.
            if (session.Transaction.Transaction != default(Transactions))
            {
                session.UnlockContainer(cylinder);
            }
            else
            {
                session.TemplateContainer = cylinder;
            }

            #region TemporaryBarcodeSection
            if (session.ScannedTemporaryContainer != null)
            {
                // Asks whether the scanned temporary container should be mapped to the scanned
                // container, showing both barcodes.
                BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(
                    string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode,
                        session.ScannedContainer.Barcode),
                    session.ScannedTemporaryContainer.Barcode,
                    BabelMessageBoxButtons.YesNo
                    );

                if (result.Equals(BabelDialogResult.Yes))
                {
                    // On Yes the mapping command runs and then the barcode change view opens; an
                    // aborted mapping ends the method, and No falls through to the normal return.
                    MapContainerOperation mapOp = new MapContainerOperation();
                    MapContainer mapContainer = new MapContainer(mapOp, session.ScannedTemporaryContainer, session.ScannedContainer); 
                    IWorkflowController contr = BabelContext.WorkFlowControllerFactory.GetWorkflowController(mapContainer);
                    try
                    {
                        contr.Process(false);
                    }
                    catch (ActionAbortedException)
                    {
                        return;
                    }
                    Navigate("mdmChangeBarcodeView");
                    return;
                }
            }
            #endregion

            // Returns to a marked navigation point if one exists; otherwise it goes one step back
            // in the history.
            if (BabelContext.Navigator.HasReturnMark())
            {
                BabelContext.Navigator.BackToLastMark();
            }
            else
            {
                BabelContext.Navigator.HistoryStepBack();
            }
        }

        /// <summary>
        /// Parses en-US text against a cap. For example, with a cap of 300, "12.5" gives 12.5,
        /// "350" throws MaxValueException(350), and "" or "abc" give -1. A cap of 0 or less
        /// switches off the limit check.
        /// </summary>
        private decimal GetValidDecimal(string val, decimal MaxValue)
        {
            decimal d = -1;
            if (val.Equals(string.Empty))
            {
                return d;
            }
            try
            {
                d = decimal.Parse(val, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                if (MaxValue > 0 && d > MaxValue)
                {
                    throw new MaxValueException(d);
                }
                return d;
            }
            catch (MaxValueException)
            {
                throw;
            }
            catch
            {
            }

            return -1;
        }

        /// <summary>
        /// Both 0 and -1 show as an empty field, so a value stored as -1 from empty input comes
        /// back blank; for example, 12.5 shows as "12.5".
        /// </summary>
        private String SetValidDecimal(decimal val)
        {
            if (val == 0 || val == -1)
            {
                return string.Empty;
            }

            return val.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
        }

        /// <summary>
        /// Clears every choice list before refilling it, so running Perform again does not add
        /// duplicates. A blank stamped-for entry and an empty manufacturer name are added as
        /// selectable choices. If the session has no scanned cylinder, it shows an error and steps
        /// back before any field is filled.
        /// </summary>
        protected void InitData()
        {
            view.ClearStampedFor();
            view.ClearTextOnCyls();
            view.ClearManufacturerNames();
            view.ClearPorousMassCodes();
            view.ClearOwner();

            cylinder = session.ScannedCylinder;

            foreach (CompanyIdentification aCompany in session.Companies)
            {
                view.AddToStampedFor(aCompany.CompanyCode + " " + aCompany.CompanyName);
            }
            view.AddToStampedFor(" ");

            foreach (TextOnCyl tc in session.TextOnCyls)
            {
                view.AddToTextOnCyl(tc.Description);
            }

            foreach (String s in session.GetManufacturerIdNames())
            {
                view.AddManufacturerName(s);
            }
            view.AddManufacturerName(string.Empty);

            foreach (PorousMass pm in session.PorousMassCodes.Values)
            {
                view.AddPorousMassCode(pm);
            }

            if (cylinder == null)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedCylinder is null");
                requiresTasksOnInitialization = false;
                BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                return;
            }

            // The cylinder's own text is added to the list, so its value can be selected even when
            // the session list does not contain it.
            view.AddToTextOnCyl(cylinder.TextOnCyl);
            view.Barcode = session.Barcode;
            
            ProductDescription pd = null;

            // The product stays editable when CanEditProduct allows it or when there is no empty
            // product. Otherwise it is locked only if both the empty and the full product exist,
            // have container type "01" and are container products. For example, a type "01" empty
            // product with no full product stays editable.
            view.ProductEnabled = 
                CanEditProduct(cylinder) ||
                (cylinder.EmptyProduct == null ||
                !(cylinder.EmptyProduct.ContainerType.Equals("01") &&
                cylinder.EmptyProduct.IsContainerProduct &&
                (cylinder.FullProduct != null &&
                cylinder.FullProduct.ContainerType.Equals("01") &&
                cylinder.FullProduct.IsContainerProduct)));

            if (cylinder.EmptyProduct != null)
            {
                pd = cylinder.EmptyProduct.GetProductDescription();
                if (pd != null)
                {
                    view.ProductDescription = pd.Description;
                }
                else
                {
                    view.ProductDescription = string.Empty;
                }
            }
            else
            {
                view.ProductDescription = string.Empty;
            }

            view.MaterialNumber = cylinder.MatNrEmpty;
            view.TextOnCyl = cylinder.TextOnCyl;
            view.ContainerNumber = cylinder.ContainerNumb;
            view.ManufacturerName = session.GetManufacturerIDName(cylinder.ManufacturerId);
            view.ManufCylNr = cylinder.ManufCylNr;
            view.WorkingPressure = SetValidDecimal(cylinder.WorkingPressure);
            view.TestPressure = SetValidDecimal(cylinder.TestPressure);
            view.WaterCapa = SetValidDecimal(cylinder.WaterCapa);
            view.Weight = SetValidDecimal(cylinder.Weight);
            view.ActualTare = SetValidDecimal(cylinder.ActualTare);
            view.CompleteTare = SetValidDecimal(cylinder.CompleteTare);
            view.ManufDate = cylinder.ManufDate;
            view.NextImpDate = cylinder.NextImpDate;
            // Shown as code plus company name, matching the "code name" entries added to the
            // stamped-for list.
            view.StampedFor = cylinder.StampedFor + " " + session.GetCompanyName(cylinder.StampedFor);
            view.CertifNumber = cylinder.CertifNumber;
            view.ManufBatch = cylinder.ManufBatch;
            view.OriginCode = cylinder.OriginCode;
            view.CustomerNumber = cylinder.CustomerNumber;
            view.ValveSerNumber = cylinder.ValveSerNumber;

            try
            {
                // A porous mass code not found in the dictionary falls back to the entry stored
                // under the empty key.
                view.PorousMass = session.PorousMassCodes[cylinder.PorousMassa];
            }
            catch
            {
                view.PorousMass = session.PorousMassCodes[string.Empty];
            }

            // The customer number is hidden only for a cylinder that is not customer owned, has an
            // empty product, already has a ContainerId, and whose user does not have the parameter
            // checked here active.
            if (!cylinder.IsCustomerOwned &&
                cylinder.EmptyProduct != null &&
                !cylinder.ContainerId.Equals(string.Empty) &&
                !session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
            {
                view.CustomerNumberVisible = false;
            }
            else
            {
                view.CustomerNumberVisible = true;
            }
            SetConfigurableVisibility();
            SetValveSerNumberVisibility(cylinder.FullProduct);
            view.Refresh();
        }

        #region ConfigurableView
        /// <summary>
        /// The screen configuration can hide the customer number further but never shows it again
        /// once InitData has hidden it. The test date is always part of the extra data, while the
        /// metrics start from None and only configured ones are added.
        /// </summary>
        protected void SetConfigurableVisibility()
        {
            if (view.CustomerNumberVisible)
            {
                view.CustomerNumberVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.CustomerNumber);
            }
            view.ManufCylNumberVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.ManufCylNumber);
            view.TextOnCylVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.TextOnCyl);

            VisibleExtraData ved = VisibleExtraData.TestDate;
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.ManufDate))
            {
                ved |= VisibleExtraData.ManufaturerDate;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.CertifNumber))
            {
                ved |= VisibleExtraData.CertifNumber;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.ManufBatch))
            {
                ved |= VisibleExtraData.ManufacturerBatch;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode))
            {
                ved |= VisibleExtraData.OriginCode;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.Valvesernumber))
            {
                ved |= VisibleExtraData.ValveSerNumber;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.PorousMass))
            {
                ved |= VisibleExtraData.PorousMass;
            }
            view.VisibleExtraDatas = ved;

            VisibleMetric vm = VisibleMetric.None;
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.WorkingPressure))
            {
                vm |= VisibleMetric.WorkingPressure;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.WaterCapa))
            {
                vm |= VisibleMetric.WaterCapa;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.Weight))
            {
                vm |= VisibleMetric.Weight;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.ActualTare))
            {
                vm |= VisibleMetric.ActualTare;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.TestPressure))
            {
                vm |= VisibleMetric.TestPressure;
            }
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.CompleteTare))
            {
                vm |= VisibleMetric.CompleteTare;
            }
            view.VisibleMetrics = vm;
        }

        /// <summary>
        /// A product that is not full is swapped for its full counterpart through the product
        /// mapper. The field is shown when it is configured and either the product is batch managed
        /// or MDM_VALVE_SERIAL_ALL_PRODUCTS is active. It is always shown when the field already
        /// holds a value.
        /// </summary>
        protected void SetValveSerNumberVisibility(Product product)
        {
            Product pr = product;
            if (product != null && !product.IsFull)
            {
                pr = session.GetProduct(session.ProductMapper.GetFull(product.ProductNumber));
            }
            view.ValveSerNumberVisible =
                (session.MdmScreenPropertyIsVisible(MdmScreenConfig.Valvesernumber) &&
                ((pr != null && pr.IsBatchManaged) || session.User.ParameterActive("MDM_VALVE_SERIAL_ALL_PRODUCTS"))) || !view.ValveSerNumber.Equals(string.Empty);

            view.Refresh();
        }
        #endregion
        /// <summary>
        /// Updates the description and the valve serial visibility for the typed material number;
        /// an unknown number clears the description.
        /// </summary>
        protected void ProductNumberChanged()
        {
            Product product = session.GetProduct(view.MaterialNumber);
            if (product != null)
            {
                ProductDescription desc = product.GetProductDescription();
                view.ProductDescription = desc != null ? desc.Description : string.Empty;
            }
            else
            {
                view.ProductDescription = string.Empty;
            }
            SetValveSerNumberVisibility(product);
        }

        protected void TextOnCylChanged()
        {

        }

        /// <summary>
        /// Only acts on a customer-owned cylinder whose text is empty. It looks for an "AG" contact
        /// first and then a "WE" contact, using the customer number in internal format. If a
        /// contact is found, its Name1 becomes the text and the cylinder is marked as changed.
        /// </summary>
        private void SetTextOnCyl()
        {
            String customerNumber = StringUtil.ConvertCustomerNumberToInternalFormat(cylinder.CustomerNumber);
            if (cylinder.IsCustomerOwned &&
               cylinder.TextOnCyl.Equals(String.Empty))
            {
                Customer customer = session.GetCustomer(cylinder.CustomerNumber, string.Empty, string.Empty);
                if (customer != null)
                {
                    CustomerContact contact = customer.GetContact("AG", customerNumber);
                    if (null == contact)
                    {
                        contact = customer.GetContact("WE", customerNumber);
                    }

                    if (contact != null)
                    {
                        cylinder.TextOnCyl = contact.Name1;
                        cylinder.PropertyChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs a customer search with "WE" using the typed number. An aborted search leaves the
        /// field as it is; otherwise session.FoundCustomerNumber is copied into the view.
        /// </summary>
        private void SearchCustomerClicked()
        {
            try
            {
                SearchCustomerOperation searchCustomerOp = new SearchCustomerOperation();
                ICommand cmd = new SearchCustomer(searchCustomerOp, view.CustomerNumber, "WE");
                IWorkflowController cntr = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                cntr.Process();
            }
            catch (ActionAbortedException)
            {
                return;
            }
            view.CustomerNumber = session.FoundCustomerNumber;
        }
    }
}
