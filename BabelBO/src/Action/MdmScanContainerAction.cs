/*
 * Drives the container scan screen for master-data maintenance and for the analysis, calibration,
 * batch-label, reduce-content and container-services transactions. `Perform` sets the texts from
 * the selected container type and then from the transaction, which can overwrite them and reset
 * the selected type. A scan or OK runs `OkClicked`, which passes the barcode to the
 * `ContainerScanned` workflow and turns its exceptions into navigation or a re-armed scanner. It
 * then reads the container or untracked item the session now holds. A found container is checked
 * and sent to the `Process*` method for the transaction; each of these moves on, or unlocks the
 * container and re-arms the scanner. All state is shared through the session, the view and the
 * navigator.
 */
namespace Vallalor.Babel.Action
{
    #region System usings

    using System;
    using System.Text;

    #endregion
    #region VallalorBabelCore usings

    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.BO;
    using BabelAppContext = Vallalor.Babel.BabelAppContext.BabelContext;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using Vallalor.Babel.Validating.Validators;
    using Vallalor.Babel.Validating.Validators.Exceptions;
    using Vallalor.Babel.Validating;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Resources;
    using Vallalor.Babel.View.MasterData;

    #endregion
    #region AnalysisBO Classes

    using Analysis = Vallalor.Babel.BO.Analysis;

    #endregion

    public class MdmScanContainerAction : AContainerAction
    {
        #region Member

        IMdmScanContainerView view;
        /// <summary>
        /// `HandleCylinder` uses this view name, so cylinders go to a show-data view while the
        /// other types go to their input views.
        /// </summary>
        string cylinderNavigation = "mdmShowCylinderDataView";

        #endregion

        #region AbstractAction Members

        public override void Navigate(string nextView)
        {
            // The barcode field is cleared before leaving, so the view starts empty when it is
            // shown again.
            view.Barcode = String.Empty;
            BabelAppContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // Set before the rest of the setup; `TasksOnInitialization` below releases every
            // session lock.
            this.requiresTasksOnInitialization = true;
            this.view = view as IMdmScanContainerView;
            this.SetScanner(true);

            // Texts by container type; the transaction switch below can replace them.
            switch (session.SelectedContainerType)
            {
                case ContainerType.Bundle:
                    BabelAppContext.Navigator.ActionText = manager.GetString("MAINTAINANCE_BUNDLE");
                    this.view.MessageLabelText = manager.GetString("ENTRY_BUNDLE_BARCODE");
                    break;
                case ContainerType.Cylinder:
                    BabelAppContext.Navigator.ActionText = manager.GetString("MAINTAINANCE_CYLINDER");
                    this.view.MessageLabelText = manager.GetString("ENTRY_CYLINDER_BARCODE");
                    break;
                case ContainerType.IceBin:
                    BabelAppContext.Navigator.ActionText = manager.GetString("MAINTENANCE_ICEBIN");

                    this.view.MessageLabelText = manager.GetString("ENTRY_ICEBIN_BARCODE");
                    break;
                case ContainerType.Pallet:
                    BabelAppContext.Navigator.ActionText = manager.GetString("MAINTAINANCE_PALLET");

                    this.view.MessageLabelText = manager.GetString("ENTRY_PALLET_BARCODE");
                    break;
                case ContainerType.Generic:
                    BabelAppContext.Navigator.ActionText = manager.GetString("MAINTENANCE_GENERIC");

                    this.view.MessageLabelText = manager.GetString("ENTRY_GENERIC_BARCODE");
                    break;
            }

            // Listed transactions get the generic scan prompt. All of them reset the selected type
            // to None except `ReduceContent`, which forces `IceBin`. Master-data maintenance is
            // not listed and keeps the type-specific texts.
            switch (session.Transaction.Transaction)
            {
                case Transactions.Analysis:
                    this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                    BabelAppContext.Navigator.ActionText = manager.GetString("ANALYSIS");
                    session.SelectedContainerType = ContainerType.None;
                    break;
                case Transactions.Calibration:
                    this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                    BabelAppContext.Navigator.ActionText = manager.GetString("CALIBRATION");
                    session.SelectedContainerType = ContainerType.None;
                    break;
                case Transactions.ReprintBatchLabel:
                    this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                    BabelAppContext.Navigator.ActionText = manager.GetString("BATCH_LABEL");
                    session.SelectedContainerType = ContainerType.None;
                    break;
                case Transactions.ReduceContent:
                    this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                    BabelAppContext.Navigator.ActionText = manager.GetString("REDUCE_CONTENT");
                    session.SelectedContainerType = ContainerType.IceBin;
                    break;
                case Transactions.ContainerServices:
                    this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                    BabelAppContext.Navigator.ActionText = manager.GetString("INDIVIDUAL_PROCESSING");
                    session.SelectedContainerType = ContainerType.None;
                    break;
            }
            // The serial number field appears only in calibration when the user parameter is
            // active.
            this.view.SerialNumberVisible = this.session.Transaction.Transaction.Equals(Transactions.Calibration) && session.User.ParameterActive("CALIBRATION_SCAN_SERIAL");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.SerialNumberLabelText = manager.GetString("SERIAL_NUMBER");
            // Cleared on every `Perform` so a serial number from an earlier scan is not submitted
            // again.
            this.view.SerialNumber = String.Empty;

            // Subscribe only on the first `Perform` for this view, so handlers are not added
            // twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(this.OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(this.CancelClicked);
            }

            this.view.SetInputFocus();
            BabelAppContext.Navigator.EnterHandler = this.EnterClicked;
            BabelAppContext.Navigator.EscapeHandler = this.CancelClicked;

            this.view.Show();
        }

        protected override void TasksOnInitialization()
        {
            this.session.UnlockAll();
        }

        /// <summary>
        /// Enter takes the same path as OK, then empties the barcode field for the next entry.
        /// </summary>
        protected void EnterClicked()
        {
            this.OkClicked();
            this.view.Barcode = string.Empty;
        }

        /// <summary>
        /// With the serial field visible, a scan goes to whichever field has focus. In calibration
        /// with serial scanning, the first scan fills the barcode and, if the serial is still
        /// empty, moves focus there and waits. The second scan fills the serial and submits.
        /// Without the serial field every scan fills the barcode and submits.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            if (this.view.SerialNumberVisible && this.view.BarcodeFocused)
            {
                this.view.Barcode = barcode;
                if (this.view.SerialNumber.Equals(String.Empty))
                {
                    this.view.FocusSerialNumber();
                    this.SetScanner(true);
                    return;
                }
            }
            else if (this.view.SerialNumberVisible)
            {
                this.view.SerialNumber = barcode;
            }
            else
            {
                this.view.Barcode = barcode;
            }
            this.OkClicked();
        }

        #endregion

        #region Helper

        protected void OkClicked()
        {
            // Also kept in the session, where the wrong-type dialog and other screens read it.
            string barcode = this.session.Barcode = this.view.Barcode;
            IWorkflowController controller;

            try
            {
                ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
                // `ReduceContent` expects an ice bin; every other transaction passes None. The
                // last argument is false only for analysis.
                ContainerScanned containerScanned = new ContainerScanned(containerScannedOperation, barcode,
                session.Transaction.Transaction.Equals(Transactions.ReduceContent)
                ? ContainerType.IceBin : ContainerType.None, "X", !this.session.Transaction.Transaction.Equals(Transactions.Analysis));

                controller = BabelAppContext.WorkFlowControllerFactory.GetWorkflowController(containerScanned);
                controller.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                // An empty barcode opens the container search instead of a lookup.
                this.Navigate("mdmSearchContainerView");
                return;
            }
            catch (NoContainerFoundException)
            {
                this.HandleNoContainerFound(barcode);
                return;
            }
            catch (ContainerLockedException)
            {
                // For the locked, mapping and connection cases nothing is shown here; the screen
                // is simply re-armed for another scan.
                this.SetScanner();
                return;
            }
            catch (LegacyMappingException)
            {
                this.SetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
                this.SetScanner();
                return;
            }
            catch (WrongContainerTypeException exception)
            {
                // The message is filled with the scanned container's type and the ice-bin text.
                BabelAppContext.Dialog.Show(string.Format(this.manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), exception.TypeOfContainer, manager.GetString("ICEBIN")));
                this.SetScanner();
                return;
            }
            catch (Exception exception)
            {
                BabelAppContext.Dialog.Show("unexpected excepion occurs: " + exception.Message);
                SetScanner();
                return;
            }

            if (this.session.Transaction.Transaction.Equals(Transactions.ReduceContent) && this.session.ScannedIceBin != null)
            {
                // In `ReduceContent` the ice bin is copied to `ScannedContainer` so the shared
                // path below handles it.
                this.session.ScannedContainer = this.session.ScannedIceBin;
            }

            // A container takes the first branch and an untracked item the second; if neither is
            // set the method ends with no further action.
            if (this.session.ScannedContainer != null)
            {
                try
                {
                    // Container services skip this check because `ProcessContainerServices`
                    // validates for its own transaction. A `GotoMdmException` ends the method
                    // without re-arming the scanner.
                    if (!this.session.Transaction.Transaction.Equals(Transactions.ContainerServices) && !CheckContainer(this.session.ScannedContainer) )
                    {
                        this.SetScanner();
                        return;
                    }
                }
                catch (GotoMdmException)
                {
                    return;
                }
                switch (this.session.Transaction.Transaction)
                {
                    case Transactions.Analysis:
                        this.ProcessAnalysis();
                        break;                   
                    case Transactions.Calibration:
                        this.ProcessCalibration();
                        break;                    
                    case Transactions.ReprintBatchLabel:
                        this.ProcessBatchLabel();
                        break;                    
                    case Transactions.ReduceContent:
                        this.ProcessReduceContent();
                        break;                    
                    case Transactions.ContainerServices:
                        this.ProcessContainerServices();
                        break;
                    // Master-data maintenance and any transaction not listed reach `ProcessMdm`.
                    default:
                        this.ProcessMdm();
                        break;
                }
            }
            else if (this.session.ScannedUntracked != null)
            {
                try
                {
                    // `Analysing` is cleared before the workflow so no earlier batch remains if it
                    // fails.
                    this.session.Analysing = null;                    
                    AnalysisGetBatchUntrackedOperation analysisGetBatchUntrackedOperation = new AnalysisGetBatchUntrackedOperation();
                    AnalysisGetBatchUntracked analysisGetBatchUntracked = new AnalysisGetBatchUntracked(analysisGetBatchUntrackedOperation);
                    controller = BabelAppContext.WorkFlowControllerFactory.GetWorkflowController(analysisGetBatchUntracked);
                    controller.Process(false);
                }
                catch (ActionAbortedException)
                {
                    this.SetScanner();
                    return;
                }
                Navigate(CNavigationViews.ANALYSIS_BATCH_MAIN_VIEW);
            }
        }

        /// <summary>
        /// Each `Handle*` method checks that the scanned container has the selected type, stores it
        /// in the typed slot and opens its view. On a mismatch it offers to switch types.
        /// </summary>
        protected void HandleBundle()
        {
            if (this.session.ScannedContainer is Bundle)
            {
                this.session.ScannedBundle = this.session.ScannedContainer as Bundle;
                this.Navigate(CNavigationViews.MDM_INPUT_BUNDLE_DATA_VIEW);
            }
            else
            {
                this.WrongContainerScanned();
            }
        }

        protected void HandleCylinder()
        {
            if (this.session.ScannedContainer is Cylinder)
            {
                this.session.ScannedCylinder = this.session.ScannedContainer as Cylinder;
                this.Navigate(this.cylinderNavigation);
            }
            else
            {
                this.WrongContainerScanned();
            }
        }

        protected void HandleIceBin()
        {
            if (this.session.ScannedContainer is IceBin)
            {
                this.session.ScannedIceBin = this.session.ScannedContainer as IceBin;
                this.Navigate(CNavigationViews.MDM_INPUT_ICEBIN_DATA_VIEW);
            }
            else
            {
                this.WrongContainerScanned();
            }
        }

        protected void HandlePallet()
        {
            if (this.session.ScannedContainer is Pallet)
            {
                this.session.ScannedPallet = this.session.ScannedContainer as Pallet;
                this.Navigate(CNavigationViews.MDM_INPUT_PALLET_DATA_VIEW);
            }
            else
            {
                this.WrongContainerScanned();
            }
        }

        protected void HandleGenericContainer()
        {
            if (this.session.ScannedContainer is GenericContainer)
            {
                this.session.ScannedGenericContainer = this.session.ScannedContainer as GenericContainer;
                this.Navigate(CNavigationViews.MDM_INPUT_GENERIC_DATA_VIEW);
            }
            else
            {
                this.WrongContainerScanned();
            }
        }

        protected void ProcessMdm()
        {
            // A selected type with no case does nothing, leaving the scan screen open.
            switch (this.session.SelectedContainerType)
            {
                case ContainerType.Bundle:
                    this.HandleBundle();
                    break;
                case ContainerType.Cylinder:
                    this.HandleCylinder();
                    break;
                case ContainerType.IceBin:
                    this.HandleIceBin();
                    break;
                case ContainerType.Generic:
                    this.HandleGenericContainer();
                    break;
                case ContainerType.Pallet:
                    this.HandlePallet();
                    break;
            }
        }

        protected void ProcessAnalysis()
        {
            #region Set Analysing
            try
            {             
                // Cleared first; the switch below reads `Analysing.Product.Analysis` and so relies
                // on the workflow having set it whenever no exception was thrown.
                this.session.Analysing = null;
                AnalysisGetBatchContainerOperation analysisGetBatchContainerOperation = new AnalysisGetBatchContainerOperation();
                AnalysisGetBatchContainer analysisGetBatchContainer = new AnalysisGetBatchContainer(analysisGetBatchContainerOperation);
                IWorkflowController controller = BabelAppContext.WorkFlowControllerFactory.GetWorkflowController(analysisGetBatchContainer);
                controller.Process(false);
                
            }
            catch (ActionAbortedException)
            {
                this.view.SetInputFocus();
                this.SetScanner(true);
                return;
            }
            #endregion
            #region navigate to analysisMainView
            // Batch-type analyses share one main view and individual analyses have their own; any
            // other value leaves the screen as it is.
            switch (this.session.Analysing.Product.Analysis)
            {
                case Analysis.R3BatchAnalysis:
                case Analysis.FillingStationBatchAnalysis:                
                case Analysis.R3BatchGroupAnalysis:
                    this.Navigate(CNavigationViews.ANALYSIS_BATCH_MAIN_VIEW);
                    break;
                case Analysis.IndividualAnalyses:
                    this.Navigate(CNavigationViews.ANALYSIS_INDIVIDUAL_MAIN_VIEW);
                    break;
            }
            #endregion
        }

        protected void ProcessCalibration()
        {
            // Rejects a container that is not batchable, is empty, or is batch-managed with an
            // empty batch number. The `is` test comes first and `||` short-circuits, so the `as
            // IBatchable` cast is non-null where it is used.
            if (!(this.session.ScannedContainer is IBatchable) ||
                this.session.ScannedContainer.IsEmpty ||
               (this.session.ScannedContainer.FullProduct.IsBatchManaged &&
                (this.session.ScannedContainer as IBatchable).BatchNumber.Equals(String.Empty)))
            {
                BabelAppContext.Dialog.Show(String.Format(
                    manager.GetString("ERROR_CONTAINER_NOT_FOR_CALIBRATION"), 
                    this.session.ScannedContainer.Barcode));
                this.view.SetInputFocus();
                this.SetScanner(true);
                this.session.UnlockContainer(session.ScannedContainer);
                return;
            }

            // A visible serial field must be filled before calibration proceeds.
            if (this.view.SerialNumberVisible &&  view.SerialNumber.Equals(string.Empty))
            {
                BabelAppContext.Dialog.Show(String.Format(
                    manager.GetString("ERROR_NO_SERIAL_NUMBER_FOR_CALIBRATION"),
                    this.session.ScannedContainer.Barcode));
                this.view.SetInputFocus();
                this.SetScanner(true);
                this.session.UnlockContainer(session.ScannedContainer);
                return;
            }

            // The serial number is upper-cased before use, so "ab12" is sent as "AB12". Success
            // returns to application selection; failure unlocks the container and re-arms the
            // scanner.
            if ( this.session.CompleteCalibration(
                this.session.ScannedContainer, view.SerialNumber.ToUpper()))
            {
                this.Navigate("glSelectApplicationView");
            }
            else
            {
                this.view.SetInputFocus();
                this.SetScanner(true);
                this.session.UnlockContainer(session.ScannedContainer);
            }
        }

        protected void ProcessBatchLabel()
        {
            bool isSucceeded = this.session.CompleteBatchLabel(this.session.ScannedContainer);
            // The container is unlocked whether or not the batch label succeeded; success then
            // steps back in the navigation history.
            this.session.UnlockContainer(this.session.ScannedContainer);
            
            if (isSucceeded)
            {
                BabelAppContext.Navigator.HistoryStepBack();
            }
            else
            {
                this.view.SetInputFocus();
                this.SetScanner(true);
            }
        }

        protected void ProcessReduceContent()
        {
            // Only a full ice bin can be reduced. Its content is cloned as an untracked item for
            // quantity entry, so the ice bin's own content object is not the one edited.
            if (session.ScannedIceBin.IsFull)
            {
                session.ScannedUntracked = session.ScannedIceBin.Content.Clone() as IUntracked;
                Navigate(CNavigationViews.GL_ENTER_QUANTITY_VIEW);
            }
            else
            {
                BabelAppContext.Dialog.Show(
                    string.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"),
                                  manager.GetString("EMPTY"), manager.GetString("FULL")),
                                  session.ScannedContainer.Barcode);
                // A bin that is not full is unlocked and the screen re-armed after the error.
                session.UnlockContainer(session.ScannedIceBin);
                this.SetScanner();
            }
        }

        protected void ProcessContainerServices()
        {
            // Validation runs for container services; when errors remain and `ErrorsHandled`
            // returns false, the scan is dropped.
            IValidator validator = ValidatorFactory.Instance.GetValidator(this.session.ScannedContainer);
            validator.Validate(Transactions.ContainerServices);

            if (validator.HasErrors)
            {
                try
                {
                    if (!this.ErrorsHandled(this, validator.Errors, Transactions.ContainerServices, this.session.ScannedContainer))
                    {
                        this.SetScanner();
                        return;
                    }
                }
                catch (GotoMdmException)
                {
                    return;
                }
            }

            // Pallets are refused after validation, before any services are fetched.
            if (this.session.ScannedContainer is Pallet)
            {
                BabelAppContext.Dialog.Show(this.manager.GetString("PALLET_NOT_PROCESSABLE"));
                this.SetScanner();
                return;
            }

            // The session's service list is reset before the workflow fills it, so results from an
            // earlier container do not mix in.
            this.session.ContainerServices.Reset();

            GetContainerServicesOperation getContainerServicesOperation = new GetContainerServicesOperation();
            GetContainerServices getContainerServices = new GetContainerServices(getContainerServicesOperation,
            this.session.ScannedContainer, this.session.ContainerServices);
            IWorkflowController controller = BabelAppContext.WorkFlowControllerFactory.GetWorkflowController(getContainerServices);

            try
            {
                controller.Process(false);
            }
            catch
            {
                this.SetScanner();
                return;
            }
            this.Navigate(CNavigationViews.CONTAINER_SERVICES_INDIVIDUAL_VIEW);
        }

        /// <summary>
        /// Returns true when validation passes, and the result of `ErrorsHandled` when it finds
        /// errors. Unexpected failures show an error and return false.
        /// </summary>
        protected bool CheckContainer(IContainer iContainer)
        {
            IValidator validator = ValidatorFactory.Instance.GetValidator(iContainer);
            IContainer partOf;
            try
            {
                validator.Validate(Transactions.MasterdataMaintenance);
                if (validator.HasErrors)
                {
                    return ErrorsHandled(
                        this,
                        validator.Errors,
                        Transactions.MasterdataMaintenance,
                        iContainer);
                }
            }
            catch (GotoMdmException)
            {
                throw;
            }
            catch (IncompleteChildException error)
            {
                foreach (CylinderValidator cylinderValidator in error.Validators)
                {
                    partOf = cylinderValidator.Container;
                    try
                    {
                        this.ErrorsHandled(this, cylinderValidator.Errors,
                            Transactions.MasterdataMaintenance, partOf);
                    }
                    catch (GotoMdmException)
                    {
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                BabelAppContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// OK switches the selected type to the container's exact runtime type, stores it in that
        /// typed slot and runs `OkClicked` again. Cancel unlocks the container and re-arms the
        /// scanner.
        /// </summary>
        protected void WrongContainerScanned()
        {
            BabelDialogResult result = BabelAppContext.Dialog.Show(String.Format(this.manager.GetString("ERROR_WRONG_TYPE_SCANNED"), this.session.Barcode),
                 string.Empty, BabelMessageBoxButtons.OKCancel);

            switch (result)
            {
                case BabelDialogResult.OK:
                    try
                    {
                        // Types are compared exactly, so a subclass of one of these types matches
                        // no branch and nothing more happens.
                        Type sessionContainerType = this.session.ScannedContainer.GetType();

                        if (sessionContainerType == typeof(Bundle))
                        {
                            this.session.SelectedContainerType = ContainerType.Bundle;
                            this.session.ScannedBundle = this.session.ScannedContainer as Bundle;
                            this.OkClicked();
                        }
                        else if (sessionContainerType == typeof(Cylinder))
                        {
                            this.session.SelectedContainerType = ContainerType.Cylinder;
                            this.session.ScannedCylinder = this.session.ScannedContainer as Cylinder;
                            this.OkClicked();
                        }
                        else if (sessionContainerType == typeof(GenericContainer))
                        {
                            this.session.SelectedContainerType = ContainerType.Generic;
                            this.session.ScannedGenericContainer = this.session.ScannedContainer as GenericContainer;
                            this.OkClicked();
                        }
                        else if (sessionContainerType == typeof(IceBin))
                        {
                            this.session.SelectedContainerType = ContainerType.IceBin;
                            this.session.ScannedIceBin = this.session.ScannedContainer as IceBin;
                            this.OkClicked();
                        }
                        else if (sessionContainerType == typeof(Pallet))
                        {
                            this.session.SelectedContainerType = ContainerType.Pallet;
                            this.session.ScannedPallet = this.session.ScannedContainer as Pallet;
                            this.OkClicked();
                        }
                    }
                    catch
                    {
                        break;
                    }
                    break;

                default:
                    this.session.UnlockContainer(this.session.ScannedContainer);
                    this.SetScanner();
                    break;
            }
        }

        /// <summary>
        /// Puts focus back on the input and re-enables scanning through the base class overload.
        /// </summary>
        protected void SetScanner()
        {
            this.view.SetInputFocus();
            this.SetScanner(true);
        }

        #endregion
    }
}
