/*
 * Shows a scanned cylinder's master data and decides where the user goes next. Perform sets the
 * view's localized labels, attaches the button handlers and shows or hides the change options for
 * the active transaction. It then fills the fields from session.ScannedCylinder through InitData
 * and shows the view. Every button goes through Navigate, which releases the session's container
 * lock unless the next view is one of four views that keep working on the same cylinder. OkClicked
 * picks the next view from the session's transaction. In Testing and ContainerServices it may
 * first offer to switch a full container to empty through a workflow command, and
 * TasksOnInitialization pushes a pending barcode change through another workflow command.
 */
using System;
using System.Text;
using Vallalor.Babel.View;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Action
{
    public class MdmShowCylinderDataAction : AbstractAction
    {
        /// <summary>
        /// View this action drives. It is set by Perform and used by InitData,
        /// SetProductDescription and TasksOnInitialization.
        /// </summary>
        private IMdmShowCylinderDataView view;
        /// <summary>
        /// Cylinder last loaded by InitData from session.ScannedCylinder. Navigate unlocks it and
        /// TasksOnInitialization compares its barcode with session.Barcode.
        /// </summary>
        private Cylinder cylinder;

        /// <summary>
        /// Releases the lock on the cylinder before any navigation that leaves the group of
        /// cylinder-data views, then calls the navigator in every case.
        /// </summary>
        public override void Navigate(string nextView)
        {
            // These four targets go on editing or inspecting the same cylinder, so the lock is
            // kept for them. Any other name, such as "mdmContainerMessagesView" or
            // "fillScanBarcodeView", unlocks the cylinder first.
            if (!nextView.Equals("mdmScanContainerView") && !nextView.Equals("mdmInputCylinderDataView") &&
                !nextView.Equals("mdmChangeBarcodeView") && !nextView.Equals("mdmShowProcessingInfoView"))
            {
                if (cylinder != null)
                {
                    // Skipped when InitData found no cylinder, because there is then nothing to
                    // unlock.
                    session.UnlockContainer(cylinder);
                }
            }

            // Runs after the unlock, so the next view starts with the container already released.
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// The passed view must implement IMdmShowCylinderDataView. The "as" cast otherwise yields
        /// null and the first property access below throws.
        /// </summary>
        public override void  Perform(IBabelView view)
        {
            this.view = view as IMdmShowCylinderDataView;

            // Scanning stays off while this screen is shown, so a scan cannot replace the
            // displayed cylinder.
            BabelContext.Scanner.Enable(false);
            BabelContext.Navigator.ActionText = string.Empty;

            // Label and button texts come from the resource manager keys on each line, so a
            // missing key affects only that label.
            this.view.BarcodeNoLabelText = manager.GetString("BARCODE");
            this.view.ContainerTypeLabelText = manager.GetString("CYLINDERTYPE");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.OwnerLabelText = manager.GetString("OWNER");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
            this.view.ManufacturerLabelText = manager.GetString("MANUFACTURER");
            this.view.ManufacturerNoLabelText = manager.GetString("MANUFACTURERNR");
            this.view.StampedForLabelText = manager.GetString("STAMPEDFOR");
            this.view.FillingPressureLabelText = manager.GetString("WORKINGPRESSURE");
            this.view.RealVolumeLabelText = manager.GetString("CAPACITY");
            this.view.WeightLabelText = manager.GetString("WEIGHT");
            this.view.TareLabelText = manager.GetString("TARA1");
            this.view.ManufacturerDateLabelText = manager.GetString("MANUFDATE");
            this.view.TestDateLabelText = manager.GetString("TESTDATE");


            this.view.OkButtonText = manager.GetString("OK");
            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
            this.view.ChangeDataButtonText = manager.GetString("CHANGEDATA");
            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
            // Handlers are attached only while OkButtonClicked is still empty. This way, calling
            // Perform again with the same view instance does not register each handler twice. The
            // check looks at the OK event only and assumes the other four were attached together
            // with it.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.WorkInfoButtonClicked += new ButtonClicked(WorkClicked);
                this.view.ChangeBarcodeButtonClicked += new ButtonClicked(ChangeBarcodeClicked);
                this.view.ChangeDataButtonClicked += new ButtonClicked(ChangeDataClicked);
                this.view.MaintainMessageButtonClicked += new ButtonClicked(MaintainMessageClicked);
            }

            // Changing the barcode is offered in every transaction except Testing.
            this.view.ChangeBarcodeVisible = !session.Transaction.Transaction.Equals(Transactions.Testing);
            // Changing the data is hidden in Testing, unless the user is also allowed to run the
            // MasterdataMaintenance transaction.
            this.view.ChangeDataVisible = !session.Transaction.Transaction.Equals(Transactions.Testing) ||
                session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance);

            // The escape key is routed to CancelClicked instead of the navigator's own handling.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            this.view.Barcode = session.Barcode;

            // InitData must run before Show so the view appears with the cylinder's values. If no
            // cylinder is in the session, InitData shows an error and steps the history back.
            InitData();
            this.view.Show();
        }

        /// <summary>
        /// Commits a barcode change made while this action was away. If the cylinder held in the
        /// field carries a barcode other than session.Barcode, a ChangeBarcode command is processed
        /// through the workflow controller.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // Example: the cylinder holds "A100" and the session now holds "B200", so the change
            // runs. Equal barcodes, or no cylinder loaded yet, skip it.
            if (cylinder != null && !cylinder.Barcode.Equals(session.Barcode))
            {
                // Kept so the old barcode can be restored if the change is refused.
                string oldBarcode = cylinder.Barcode;
                try
                {
                    ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
                    ChangeBarcode command = new ChangeBarcode(operation, cylinder, session.Barcode);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process(false);
                }
                catch (BarcodeChangeFailedException)
                {   // reset barcode
                    // A refused change rolls the barcode back in the cylinder, the session and the
                    // view together, so all three agree again.
                    cylinder.Barcode = session.Barcode = view.Barcode = oldBarcode;
                }
                catch (Exception exc)
                {
                    // Any other failure is only shown to the user. The barcodes stay as they were
                    // set before the command ran.
                    BabelContext.Dialog.Show(string.Format("unexpected excepion occurs: {0}", exc.Message));
                }
            }
        }

        /// <summary>
        /// Initializes all cylinder data (initialize form on container's type).
        /// </summary>
        protected void InitData()
        {
            // The cylinder is taken from the session on every call, so the field always reflects
            // the most recently scanned cylinder.
            cylinder = session.ScannedCylinder;

            // With no cylinder in the session, the user is told, the error is logged and the
            // history goes one step back. The view fields are left untouched.
            if (cylinder == null)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedGenericContainer is null");
                BabelContext.Navigator.HistoryStepBack();
                return;
            }
            view.Barcode = session.Barcode;
            SetProductDescription();
            SetTextOnCyl();
            view.TextOnCyl = cylinder.TextOnCyl;
            view.ManufacturerId = cylinder.ManufacturerId;
            // The manufacturer's name is looked up through the session from the id shown on the
            // line before.
            view.ManfacturerName = session.GetManufacturerName(cylinder.ManufacturerId);

            view.ManufCylNr = cylinder.ManufCylNr;
            // The four measured values go through SetValidDecimal, so 0 and -1 show as empty
            // fields instead of numbers.
            view.WorkingPressure = SetValidDecimal(cylinder.WorkingPressure);
            view.WaterCapa = SetValidDecimal(cylinder.WaterCapa);
            view.Weight = SetValidDecimal(cylinder.Weight);
            view.ActualTare = SetValidDecimal(cylinder.ActualTare);
            view.ManufDate = cylinder.ManufDate;
            view.NextImpDate = cylinder.NextImpDate;
            view.StampedFor = cylinder.StampedFor;
            view.CustomerNumber = cylinder.CustomerNumber;
            // The fill state shows in brackets, built from the FULL or EMPTY resource text, for
            // example "(" + FULL text + ")".
            view.ContainerStatus = (cylinder.IsFull) ? "(" + manager.GetString("FULL") + ")" : "(" + manager.GetString("EMPTY") + ")";
            view.ContainerNumb = cylinder.ContainerNumb;
            view.ContainerDescription = cylinder.GetNameString();
            view.SetInputFocus();
        }

        /// <summary>
        /// Returns empty string if val is 0 or -1, otherwise val as string
        /// </summary>
        /// <param name="val">decimal value to convert to string</param>
        /// <returns>empty string or val-string</returns>
        private string SetValidDecimal(decimal val)
        {
            // Both 0 and -1 are treated as "no value". For example, 0 gives "", -1 gives "", and
            // 12.5 gives "12.5" or "12,5", depending on the current culture used by
            // decimal.ToString.
            if (val == 0 || val == -1)
            {
                return string.Empty;
            }
            return val.ToString();
        }

        /// <summary>
        /// Fills the product description and the material number from whichever products the
        /// cylinder has. The four branches cover both products, full only, empty only and none.
        /// </summary>
        private void SetProductDescription()
        {
            ProductDescription description = null;

            if (cylinder.FullProduct != null && cylinder.EmptyProduct != null)
            {
                // When the user parameter MDM_DISPLAY_PRODUCT_BY_STATE is active, the description
                // follows the current fill state. Otherwise it is always the full product's
                // description.
                if (session.User.ParameterActive("MDM_DISPLAY_PRODUCT_BY_STATE"))
                {
                    description = (cylinder.IsFull) ? cylinder.FullProduct.GetProductDescription()
                        : cylinder.EmptyProduct.GetProductDescription();
                }
                else
                {
                    description = cylinder.FullProduct.GetProductDescription();
                }
                view.ProductDescription = description.Description;
                // Both material numbers are shown, full first and empty in brackets, for example
                // MatNrFull "1001" and MatNrEmpty "1002" give "1001 (1002)".
                view.MaterialNumber = cylinder.MatNrFull + " (" + cylinder.MatNrEmpty + ")";
            }
            else if (cylinder.FullProduct != null)
            {
                description = cylinder.FullProduct.GetProductDescription();
                view.ProductDescription = description.Description;
                view.MaterialNumber = cylinder.FullProduct.ProductNumber;
            }
            else if (cylinder.EmptyProduct != null)
            {
                description = cylinder.EmptyProduct.GetProductDescription();
                view.ProductDescription = description.Description;
                view.MaterialNumber = cylinder.EmptyProduct.ProductNumber;
            }
            else
            {
                // Without any product, both fields are cleared, so no value from an earlier
                // cylinder remains.
                view.ProductDescription = string.Empty;
                view.MaterialNumber = string.Empty;
            }

        }

        #region Events

        /// <summary>
        /// Chooses the follow-up view from the session's transaction. Views outside Navigate's
        /// keep-list release the cylinder lock, while BackToLastMark returns to a marked view
        /// without going through Navigate.
        /// </summary>
        protected void OkClicked()
        {
            switch (session.Transaction.Transaction)
            {
                case Transactions.MasterdataMaintenance:
                    Navigate("mdmScanContainerView");
                    break;
                case Transactions.Filling:
                    Navigate("fillScanBarcodeView");
                    break;
                case Transactions.Palletisation:
                    Navigate("palletScanCylindersView");
                    break;
                case Transactions.Analysis:
                    // Analysis continues to the barcode change view, and the lock is kept.
                    Navigate("mdmChangeBarcodeView");
                    break;
                case Transactions.Sorting:
                    Navigate("sortScanContainersView");
                    break;
                case Transactions.StockTaking:
                    Navigate("inventoryScanContainerView");
                    break;
                case Transactions.ProductRededication:
                    Navigate("sortScanContainersView");
                    break;
                case Transactions.OnlineDelivery:
                    // These transactions return to the view that set the return mark. Without a
                    // mark, the button does nothing.
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;
                case Transactions.OnlineDeliveryClaim:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;
                case Transactions.OnlineDeliveryReturn:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;
                case Transactions.TollManufacturing:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;
                case Transactions.SortingArea:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;
                case Transactions.Picking:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { Navigate("pickFullContainerListView"); }
                    break;

                case Transactions.Testing:
                    // A full container has to be made empty before testing can go on, unless the
                    // user parameter RETEST_QA_STLOC holds a value.
                    if (session.Testing.Container.IsFull && session.User.GetParameterValue("RETEST_QA_STLOC").Equals(string.Empty))
                    {
                        // The state switch is offered only to users allowed to change the
                        // container state. Others get the message and stay on this screen.
                        if (session.User.IsAllowedToChangeContainerState(true))
                        {
                            //Ändert den Status von Voll auf Leer
                            BabelDialogResult result = BabelContext.Dialog.Show(
                                manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"), string.Empty,
                                BabelMessageBoxButtons.YesNo);
                            // Answering No returns without navigating, so the user stays here with
                            // the container still full.
                            if (result == BabelDialogResult.Yes)
                            {
                                try
                                {
                                    MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
                                    MdmSwitchContainerType command = new MdmSwitchContainerType(operation, session.ScannedContainer, true);
                                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                                    // Switches the session's ScannedContainer to empty through the
                                    // workflow controller.
                                    controller.Process(false);
                                }
                                catch (Exception exc)
                                {
                                    // A failed switch is logged and the user stays on this screen.
                                    log.Error("MdmShowCylinderDataAction - SwitchStatusOperation(1)", exc);
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            //User darf Status von Voll auf Leer per Berechtigung nicht ändern.
                            BabelContext.Dialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));
                            return;
                        }
                    }
                    // A passed test continues to the barcode change view.
                    if (session.Testing.Passed)
                    {
                        Navigate("mdmChangeBarcodeView");
                    }
                    else
                    {
                        // A failed test is completed through the session. Only if that succeeds is
                        // the container marked processed and the test list shown. Otherwise the
                        // user stays here.
                        if (session.CompleteTesting(session.Testing))
                        {
                            session.Testing.SetContainerProcessed(session.ScannedContainer);
                            Navigate("testContainerListView");
                        }
                    }
                    break;
                case Transactions.ContainerServices:
                    // Same full-to-empty step as in Testing, but it checks and switches
                    // session.ScannedCylinder and ignores RETEST_QA_STLOC.
                    if (session.ScannedCylinder.IsFull)
                    {
                        if (session.User.IsAllowedToChangeContainerState(true))
                        {
                            //Ändert den Status von Voll auf Leer
                            BabelDialogResult result = BabelContext.Dialog.Show(
                                manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"), string.Empty,
                                BabelMessageBoxButtons.YesNo);
                            if (result == BabelDialogResult.Yes)
                            {
                                try
                                {
                                    MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
                                    MdmSwitchContainerType command = new MdmSwitchContainerType(operation, session.ScannedCylinder, true);
                                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                                    controller.Process(false);
                                }
                                catch (Exception exc)
                                {
                                    // A failure here is logged at debug level and the user stays
                                    // on the screen.
                                    log.Debug("MdmShowCylinderDataAction - SwitchStatusOperation(2)", exc);
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            //User darf Status von Voll auf Leer per Berechtigung nicht ändern.
                            BabelContext.Dialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));
                            return;
                        }
                    }
                    // The barcode change view is given the cylinder as the session's
                    // ScannedContainer before navigating.
                    session.ScannedContainer = session.ScannedCylinder;
                    Navigate("mdmChangeBarcodeView");
                    break;
                case Transactions.ContainerList:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;
                case Transactions.ReturnPlant:
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { /*never*/ }
                    break;

                default:
                    // Transactions not listed return to the marked view if there is one. Otherwise
                    // a "Not implemented" message is shown.
                    if (BabelContext.Navigator.HasReturnMark()) { BabelContext.Navigator.BackToLastMark(); }
                    else { BabelContext.Dialog.Show("Not implemented"); }
                    break;
            }
        }

        protected void WorkClicked()
        {
            // The processing info view is in Navigate's keep-list, so the lock stays in place.
            Navigate("mdmShowProcessingInfoView");
        }

        protected void ChangeBarcodeClicked()
        {
            Navigate("mdmChangeBarcodeView");
        }

        protected void ChangeDataClicked()
        {
            Navigate("mdmInputCylinderDataView");
        }

        protected void MaintainMessageClicked()
        {
            // The messages view is not in Navigate's keep-list, so opening it releases the
            // cylinder lock.
            Navigate("mdmContainerMessagesView");
        }

        private void SetTextOnCyl()
        {
        }

        #endregion
    }
}
