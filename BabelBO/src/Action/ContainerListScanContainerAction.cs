/*
 * Drives the container-list screen, where scanned containers are collected in
 * session.ContainerListProcess until the list is completed. Perform sets the texts and wires the
 * OK and Complete handlers and a single barcode column once. It binds Enter and Escape, resets the
 * input and redraws from the process. Each scan runs the container-scanned workflow, validates a
 * container without a container id against master-data rules, and adds it through the list
 * add-container workflow. Completing, or confirming a cancel, swaps the process for a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.View;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;


namespace Vallalor.Babel.Action
{
    public class ContainerListScanContainerAction : AContainerAction
    {
        #region Private Member

        /// <summary>
        /// Set by Perform and used by every handler, so Perform must run first.
        /// </summary>
        private IContainerListScanContainerView view = null;

        public override void Navigate(string nextView)
        {
            // Every navigation away from this screen first switches the scanner off.
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            BabelContext.Navigator.ActionText = manager.GetString("CONTAINER_LIST"); ;

            session.SelectedContainerType = ContainerType.None;

            this.view = view as IContainerListScanContainerView;

            // buttons
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CompleteButtonText = manager.GetString("COMPLETE");
            // labels
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.AlreadyScannedText = manager.GetString("SCANNEDCONTAINERS");


            // The handlers and the column layout are set up only once per view instance. The
            // layout is a single barcode column at index 0, formatted according to whether the
            // hardware has a large screen.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CompleteButtonClickedEvent += new ButtonClicked(CompleteClicked);
                List<ContainerListColumn> cols = new List<ContainerListColumn>();
                cols.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));
                this.view.InitContainerListColumns(cols, BabelContext.HardwareType.LargeScreen, false);
            }

            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            // Clears the barcode, focuses the input and enables the scanner before the first scan.
            SetScanner();
            InitData();
            this.view.Show();
        }

        private void InitData()
        {
            // The process fills the view's list itself. The count and the Complete button follow
            // ItemCount and IsStarted, so Complete stays disabled until the process has started.
            session.ContainerListProcess.UpdateUserControl(view);
            view.SetQtyLabelText(session.ContainerListProcess.ItemCount.ToString());
            view.CompleteEnabled = session.ContainerListProcess.IsStarted;
        }

        protected override void BarcodeScanned(string barcode)
        {
            view.Barcode = barcode;
            OkClicked();
        }

        private void OkClicked()
        {
            try
            {
                // container scannen
                Workflow.Operation.ContainerScannedOperation operation = new ContainerScannedOperation();
                // Same scan workflow as the analysis screen, but with "X" instead of an empty
                // string as the fourth argument.
                Workflow.Command.ICommand command = new ContainerScanned(operation, view.Barcode, ContainerType.None, "X", true);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);

                // falls neuer Behälter, dann gleich Stammdaten pflegen
                IContainer container = session.ScannedContainer;

                // A scanned container with an empty ContainerId is checked with the master-data
                // maintenance rules before it may be added.
                if (container.ContainerId.Equals(string.Empty))
                {
                    // pruefen, ob gueltig (siehe Stammdatenscreen)
                    IValidator validator = ValidatorFactory.Instance.GetValidator(container);
                    try
                    {
                        validator.Validate(Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance);

                        if (validator.HasErrors)
                        {
                            // If ErrorsHandled returns false, the list is redrawn and the input
                            // reset without adding the container; if it returns true, the
                            // container is added.
                            if (!ErrorsHandled(this, validator.Errors, Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance, container))
                            {
                                InitData();
                                SetScanner();

                                return;
                            }
                        }
                    }
                    catch (GotoMdmException) // Sprung zum Masterdaten OHNE Klonen falls notwendig
                    {
                        // Leaves without adding the container and without resetting the scanner.
                        return;
                    }

                }

                // dann neuen Behälter in Liste einfügen
                ContainerListAddContainerOperation addContainerOp = new ContainerListAddContainerOperation();
                // Adds the container the scan workflow put into the session, passing an empty
                // string as the third argument.
                ContainerListAddContainer addContainer = new ContainerListAddContainer(addContainerOp, session.ScannedContainer, string.Empty);
                controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(addContainer);
                controller.Process(false);

                InitData();
            }
            // wenn kein Behälter gefunden wurde, oder Typ invalide
            catch (EmptyBarcodeException)
            {
                //do nothing
            }
            catch (NoContainerFoundException)
            {
                // If HandleNoContainerFound returns true, the method returns without resetting the
                // input; if it returns false, flow falls through to SetScanner.
                if (HandleNoContainerFound(view.Barcode))
                {
                    return;
                }
            }
            catch (LegacyMappingException)
            {
                //do nothing;
            }
            catch (WasConnectionErrorException)
            {
                //do nothing;
            }
            catch (Exception e)
            {
                log.Error("ContainerListScanContainerAction - OkClicked", e);
            }

            // in allen anderen Fällen nur den Scanner setzen
            SetScanner();
        }


        public void CompleteClicked()
        {
            // The returned barcode is that of the created list. An empty string means nothing was
            // created, so only the input is reset and the process is kept.
            string barcode = session.CompleteContainerList();

            if (!barcode.Equals(string.Empty))
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_CONTAINER_LIST_CREATED"), barcode));
                // The process is discarded before navigating, so the next visit starts with an
                // empty list.
                LeaveProcess();
                this.Navigate("glSelectApplicationView");
            }
            else
            {
                SetScanner();
            }

        }

        public override void CancelClicked()
        {
            // A started process needs confirmation, and No keeps the process and the screen. A
            // process that has not started is cancelled without asking.
            if (session.ContainerListProcess.IsStarted)
            {
                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
                if (result == BabelDialogResult.Yes)
                {
                    LeaveProcess();
                    base.CancelClicked();
                }
            }
            else
            {
                base.CancelClicked();
            }

        }

        private void LeaveProcess()
        {
            // A new process drops every collected item; the view is cleared here because InitData
            // does not run before navigating away.
            session.ContainerListProcess = new ContainerListProcess();
            view.ClearContainers();
        }

        private void SetScanner()
        {
            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }
        #endregion

    }
}
