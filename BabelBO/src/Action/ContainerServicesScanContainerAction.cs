/*
 * Drives the container-services scan screen. Each barcode, typed and confirmed or scanned, goes
 * through a ContainerScanned workflow, is validated for the ContainerServices transaction, and is
 * then added to session.ContainerServices by a second workflow command. InitData keeps the
 * on-screen list in step with the session: it either rebuilds the list or replays the session's
 * added and removed deltas, then clears them. Complete runs the CompleteContainerServices workflow
 * and leaves for the application selection view. Escape asks for confirmation before resetting the
 * session state and unlocking. Perform must run first, since the handlers use the view field it
 * sets.
 */
namespace Vallalor.Babel.Action
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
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
    #endregion

    /// <summary>
    /// ContainerServicesScanContainerAction
    /// </summary>
    public class ContainerServicesScanContainerAction : AContainerAction
    {
        #region private fields

        /// <summary>
        /// Set by Perform from the view passed in; InitData, OkClicked and the other handlers all
        /// read it.
        /// </summary>
        private IContainerServicesScanContainerView view;

        #endregion

        #region overrides

        /// <summary>
        /// Navigate
        /// </summary>
        /// <param name="nextView"></param>
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Perform
        /// </summary>
        /// <param name="view"></param>
        public override void Perform(IBabelView view)
        {
            // Each entry into the screen resets the selected container type to None, so no type
            // from an earlier screen carries over.
            BabelContext.Navigator.ActionText = manager.GetString("CONTAINER_SERVICES");

            session.SelectedContainerType = ContainerType.None;

            this.view = view as IContainerServicesScanContainerView;
            // set flat titles and labels
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CompleteButtonText = manager.GetString("COMPLETE");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");

            // Handlers and list columns are set up only while the OK event has no subscriber, so
            // calling Perform again for the same view does not add duplicate handlers or columns.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CompleteButtonClickedEvent += new ButtonClicked(CompleteClicked);

                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                // Only the Barcode and MaterialNumber columns are created here, with widths 0 and
                // 100.
                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));
                columns.Add(new ContainerListColumn(ContainerListColumnType.MaterialNumber, 100));

                this.view.InitContainerListColumns(columns, BabelContext.HardwareType.LargeScreen, false);
            }

            // The Enter key runs the same OK path as the button, and Escape runs the
            // confirm-and-cancel path.
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            this.view.SetInputFocus();

            // Headers are set before InitData, because InitData then overwrites the Barcode column
            // header with the container count.
            SetHeaders();
            InitData();

            SetScanner(true);

            this.view.Show();
        }

        #endregion

        #region protected methods

        /// <summary>
        /// InitData
        /// </summary>
        protected void InitData()
        {
            // Complete is enabled only while the session reports the container services as
            // Ready2Process, and this is re-checked on every refresh.
            view.CompleteEnabled = session.ContainerServices.Ready2Process;

            // An empty list with containers already in the session means a full rebuild from
            // Container. Otherwise only the pending added and removed deltas are applied to the
            // list that is already shown.
            if (view.ItemCount.Equals(0) && session.ContainerServices.Container.Count > 0)
            {
                foreach (ContainerListPosition container in session.ContainerServices.Container)
                {
                    view.AddContainer(container);
                }
            }
            else
            {
                foreach (ContainerListPosition container in session.ContainerServices.AddedContainer)
                {
                    view.AddContainer(container);
                }

                foreach (ContainerListPosition container in session.ContainerServices.RemovedContainer)
                {
                    view.RemoveContainer(container);
                }
            }

            // Both delta lists are cleared in either branch, so a later InitData never replays the
            // same additions or removals.
            session.ContainerServices.AddedContainer.Clear();
            session.ContainerServices.RemovedContainer.Clear();

            // The Barcode column header shows the total count: with three containers in the
            // session it reads the QUANTITY text followed by ": 3".
            view.SetListHeader(ContainerListColumnType.Barcode, manager.GetString("QUANTITY") + ":" + " " + session.ContainerServices.Container.Count.ToString());
        }

        protected void SetHeaders()
        {
            view.SetListHeader(ContainerListColumnType.ContainerType, manager.GetString("CONTAINER_TYPE"));
            view.SetListHeader(ContainerListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            view.SetListHeader(ContainerListColumnType.MaterialDescr, manager.GetString("DESCRIPTION"));
            view.SetListHeader(ContainerListColumnType.ScannedType, manager.GetString("SCANNED_TYPE"));
        }

        #region protected Barcode Scanner handling

        /// <summary>
        /// BarcodeScanned
        /// </summary>
        /// <param name="barcode"></param>
        protected override void BarcodeScanned(string barcode)
        {
            // The scanned value is put into the barcode field so OkClicked reads it exactly as if
            // it had been typed.
            view.Barcode = barcode;
            OkClicked();
            SetScanner(true);
        }

        #endregion

        #region private event handling methods

        /// <summary>
        /// OkClicked
        /// </summary>
        protected void OkClicked()
        {
            // All outcomes except GotoMdmException and an unhandled validation error end below by
            // clearing the barcode, refocusing and calling SetScanner(true).
            try
            {
                ContainerScannedOperation operation = new ContainerScannedOperation();
                ICommand cmd = new ContainerScanned(
                    operation,
                    view.Barcode,
                    ContainerType.None,
                    "X",
                    true);

                // Process(false) runs the scan command. The result is then read from
                // session.ScannedContainer for validation and adding.
                IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                workflowController.Process(false);

                IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                validator.Validate(Transaction.Transactions.ContainerServices);

                // Validation errors stop the add only when ErrorsHandled returns false. In that
                // case the field is cleared and focused, and SetScanner is not called on this
                // path.
                if (validator.HasErrors && !ErrorsHandled(this, validator.Errors, Transaction.Transactions.ContainerServices, session.ScannedContainer))
                {
                    view.Barcode = string.Empty;
                    view.SetInputFocus();

                    return;
                }

                // A second workflow command adds the validated container to
                // session.ContainerServices. InitData then shows it, using the AddedContainer
                // delta.
                ContainerServicesAddContainerOperation addOperation = new ContainerServicesAddContainerOperation();
                cmd = new ContainerServicesAddContainer(addOperation, session.ScannedContainer, session.ContainerServices);
                workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                workflowController.Process(false);

                InitData();
            }
            catch (GotoMdmException)
            {
                // Leaves at once, without clearing the barcode or calling SetScanner.
                return;
            }
            catch (EmptyBarcodeException)
            {
            }
            catch (NoContainerFoundException)
            {
                // The barcode is passed on here before the shared code below clears the field.
                HandleNoContainerFound(view.Barcode);
            }
            catch (LegacyMappingException)
            {
            }
            catch (WrongContainerTypeException)
            {
                BabelContext.Dialog.Show(manager.GetString("PALLET_NOT_PROCESSABLE"));
            }
            catch (WasConnectionErrorException)
            {

            }
            catch (Exception ex)
            {
                log.Error("TestScanContainerAction - OkClicked", ex);
            }

            // Common ending for success and for every caught exception that does not return.
            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }

        /// <summary>
        /// CompleteClicked
        /// </summary>
        protected void CompleteClicked()
        {
            CompleteContainerServicesOperation operation = new CompleteContainerServicesOperation();
            CompleteContainerServices cmd = new CompleteContainerServices(
                operation,
                session.ContainerServices,
                false);

            // The controller is fetched outside the try, so only failures during Process are
            // caught below.
            IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);

            try
            {
                workflowController.Process(false);

                // Navigation happens first, and only then are the view list and session container
                // services cleared.
                Navigate("glSelectApplicationView");
                BeforeLeaveTransaction();

            }
            catch
            {
                // Any failure leaves the user on this screen with focus and SetScanner(true)
                // restored, and the session data unchanged.
                view.SetInputFocus();
                SetScanner(true);
            }
        }

        /// <summary>
        /// CancelClicked
        /// </summary>
        public override void CancelClicked()
        {
            BabelDialogResult dr = BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
            // Only Yes leaves the transaction: it clears state, unlocks everything the session
            // holds and runs the base cancel. Any other answer keeps the screen as it is.
            switch (dr)
            {
                case BabelDialogResult.Yes:
                    BeforeLeaveTransaction();
                    session.UnlockAll();

                    base.CancelClicked();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// BeforeLeaveTransaction
        /// </summary>
        protected void BeforeLeaveTransaction()
        {
            // Emptying the view makes the next InitData see ItemCount 0, and Reset clears the
            // session's container services data.
            view.ClearContainers();
            session.ContainerServices.Reset();
        }

        #endregion

        #endregion
    }
}
