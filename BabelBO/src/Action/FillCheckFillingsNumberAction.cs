/*
 * Counts fillings on containers that are scanned or typed in. Each barcode is resolved into a
 * container by a workflow command, validated for the check-filling transaction, and then added to
 * the session's check-filling process, whose state is written back into the view after each step.
 * Perform wires the buttons and the Enter and Escape keys, clears the selected container type and
 * shows the view. OkClicked is reached from the OK button, from Enter and from BarcodeScanned.
 * Reset writes defaultCounter as the fill counter of the containers already filled, and cancelling
 * replaces the session's process with a new one.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Action
{
    public class FillCheckFillingsNumberAction : AContainerAction
    {
        private IFillCheckFillingsNumberView view;
        /// <summary>
        /// Counter value written by ResetClicked; nothing in this class assigns it again, so a
        /// reset sets zero.
        /// </summary>
        private int defaultCounter = 0;

        #region methods
        /// <summary>
        /// Scanner input is switched off before the navigator leaves. SetScanner() switches it back
        /// on when this action is performed again.
        /// </summary>
        public override void Navigate(String nextView)
        {
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            BabelContext.Navigator.ActionText = this.manager.GetString("CONTAINER_LIST");
            this.view = view as IFillCheckFillingsNumberView;
            
            this.view.OkButtonText = this.manager.GetString("OK");
            this.view.ResetButtonText = this.manager.GetString("FILLING_RESET_COUNTER");
            this.view.BarcodeLabelText = this.manager.GetString("BARCODE");
            this.view.FillCounterHeaderText = this.manager.GetString("FILLING_COUNTER");


            // A null OkButtonClicked means no handler is attached yet. Subscribing only then stops
            // repeated Perform calls on the same view from attaching OkClicked and ResetClicked
            // twice, which would run each once per subscription. The columns are set up only once
            // for the same reason.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(this.OkClicked);
                this.view.ResetButtonClicked += new ButtonClicked(this.ResetClicked);


                List<ContainerListColumn> ListColumns = new List<ContainerListColumn>();
                // Barcode
                ListColumns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 75));
                // FillCounter
                ListColumns.Add(new ContainerListColumn(ContainerListColumnType.FillCounter, 0));

                this.view.InitContainerListColumns(ListColumns, BabelContext.HardwareType.LargeScreen, false); 
            }
            // These are plain assignments that replace whatever handler the navigator held, so
            // they are set on every Perform, not only on the first.
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);

            // Clears any container type chosen earlier; the scan command in OkClicked also passes
            // ContainerType.None.
            session.SelectedContainerType = ContainerType.None;
            this.InitData();
            this.SetScanner();
            this.view.Show();
        }

        /// <summary>
        /// Lets the session's check-filling process write its state into the view, then enables
        /// Reset only when the process reports CanReset. Runs on entry, after each add and after a
        /// rejected validation, so the view follows the session.
        /// </summary>
        private void InitData()
        {
            session.CheckFillingProcess.UpdateUserControl(this.view);
            view.ResetEnabled = session.CheckFillingProcess.CanReset;
        }

        /// <summary>
        /// A scan is treated like typing the barcode and pressing OK: the barcode goes into the
        /// field that OkClicked reads.
        /// </summary>
        protected override void BarcodeScanned(String barcode)
        {
            this.view.Barcode = barcode;
            this.OkClicked();
        }

        /// <summary>
        /// Works in three stages. ContainerScanned resolves view.Barcode and leaves the result in
        /// session.ScannedContainer. The validator then checks it for CheckFilling. Finally
        /// CheckFillingAddContainer adds it to the process. Known workflow exceptions are swallowed
        /// and others are logged. SetScanner clears and re-arms input at the end on every path
        /// except three: a handled missing container, failed validation (which calls it itself) and
        /// an exception raised while validating.
        /// </summary>
        private void OkClicked()
        {
            try
            {
                ContainerScannedOperation operation = new ContainerScannedOperation();
                ICommand command = new ContainerScanned(operation, this.view.Barcode, ContainerType.None, "X", true);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);

                IContainer target = session.ScannedContainer;
                // The as-cast gives null when the scanned container is not IBatchable; that value
                // is passed on unchanged to CheckFillingAddContainer.
                IBatchable container = session.ScannedContainer as IBatchable;


                // Validate Container
                IValidator validator = ValidatorFactory.Instance.GetValidator(target);
                try
                {
                    validator.Validate(Transactions.CheckFilling);
                    // With errors, ErrorsHandled decides the outcome. True lets the container be
                    // added anyway; false refreshes the view, re-arms the scanner and returns
                    // without adding.
                    if (validator.HasErrors &&
                        !this.ErrorsHandled(this, validator.Errors, Transactions.MasterdataMaintenance, target))
                    {

                        this.InitData();
                        this.SetScanner();
                        return;
                    }
                }
                catch
                {

                    // Any exception from validation or error handling leaves without adding and
                    // without resetting the barcode field.
                    return;
                }


                CheckFillingAddContainerOperation operationType = new CheckFillingAddContainerOperation();
                command = new CheckFillingAddContainer(operationType, container);
                controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);

                this.InitData();
            }
            catch (EmptyBarcodeException)
            {
            }
            catch (NoContainerFoundException)
            {
                // When HandleNoContainerFound returns true, the method ends here without
                // SetScanner. False falls through, so the field is cleared and the scanner
                // re-armed.
                if (HandleNoContainerFound(view.Barcode))
                {
                    return;
                }
            }
            catch (LegacyMappingException)
            {
            }
            catch (Exceptions.WasConnectionErrorException)
            {
            }
            catch (Exception exception)
            {
                log.Error("FillCheckFillingsNumberAction - OkClicked", exception);
            }
            this.SetScanner();
        }

        /// <summary>
        /// Asks for confirmation, then sends one SetFillCounter command with defaultCounter for all
        /// containers the process reports as already filled. After that the process refreshes the
        /// view. A No answer changes nothing, and any exception is only logged.
        /// </summary>
        public void ResetClicked()
        {
            try
            {
                var result = BabelContext.Dialog.Show(this.manager.GetString("DIALOG_RESET_FILL_COUNTER"), string.Empty, BabelMessageBoxButtons.YesNo);
                if (result.IsYes())
                {
                    List<IBatchable> target = session.CheckFillingProcess.GetAlreadyFilledContainers();
                    SetFillCounterOperation operationType = new SetFillCounterOperation();
                    ICommand command = new SetFillCounter(operationType, target, defaultCounter);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process(false);
                    
                    this.session.CheckFillingProcess.RefreshAfterReset(this.view);
                }
            }
            catch (Exception exception)
            {
                log.Error("FillCheckFillingsNumberAction - OkClicked", exception);
            }
        }

        /// <summary>
        /// Prepares the next entry: empties the barcode field, focuses it and calls the base
        /// SetScanner(true).
        /// </summary>
        private void SetScanner()
        {
            this.view.Barcode = string.Empty;
            this.view.SetInputFocus();
            this.SetScanner(true);
        }

        /// <summary>
        /// After a Yes, the session gets a fresh CheckFillingProcess, which drops the containers
        /// collected so far. The view list is then cleared and the base cancel runs. A No keeps
        /// everything.
        /// </summary>
        public override void CancelClicked()
        {
            var result = BabelContext.Dialog.Show(this.manager.GetString("DIALOG_CANCEL_TRANSACTION_FILLCOUNTER"), String.Empty, BabelMessageBoxButtons.YesNo);

            if (result.IsYes())
            {
                this.session.CheckFillingProcess = new CheckFillingProcess();
                this.view.ClearContainers();
                base.CancelClicked();
            }
        }

        #endregion methods
    }
}
