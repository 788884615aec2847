/*
 * Lets the user enter or scan a material number to add a service to the session's
 * container-services collection, then move on to container scanning. Perform sets the texts, wires
 * the buttons, binds Escape and Enter, and fills the list from session.ContainerServices.Services.
 * OkClicked looks the number up first in session.OnlineExtraServices and then through
 * session.GetHardware. It runs an add-service workflow command and rebuilds the list through
 * InitData. Continue and Individual each navigate to a fixed next view.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Action
{
    public class ContainerServicesSelectServiceAction : AContainerAction
    {
        /// <summary>
        /// Set by Perform and used by every handler, so Perform must have run before any button,
        /// key or scan handler fires.
        /// </summary>
        private IContainerServicesSelectServiceView view;

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            BabelContext.Navigator.ActionText = manager.GetString("CONTAINER_SERVICES");

            // The as cast yields null for a view of another type, and the next line would then
            // throw, so callers must pass an IContainerServicesSelectServiceView.
            this.view = view as IContainerServicesSelectServiceView;
            this.view.OkButtonText = manager.GetString("OK");
            this.view.ContinueButtonText = manager.GetString("PROCEED");
            this.view.IndividualButtonText = manager.GetString("INDIVIDUAL_PROCESSING");
            this.view.ServiceLabelText = manager.GetString("SPECIALSERVICES_LABEL_SERVICES") + "/" + manager.GetString("MATERIAL");

            // A null OK event means this view instance has not been wired yet, so handlers and
            // columns are set up only on its first Perform and repeated visits do not attach
            // handlers twice.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.ContinueButtonClickedEvent += new ButtonClicked(ContinueClicked);
                this.view.IndividualButtonClickedEvent += new ButtonClicked(IndividualClicked);

                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 50));
                columns.Add(new ContainerListColumn(ContainerListColumnType.MaterialDescr, 0));

                this.view.InitContainerListColumns(columns, BabelContext.HardwareType.LargeScreen, false);
            }
            BabelContext.Navigator.EscapeHandler = new Vallalor.Babel.Navigation.EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new Vallalor.Babel.Navigation.EnterActionHandler(OkClicked);

            // Clearing the field before focusing makes a returning visit start with empty input.
            this.view.Service = string.Empty;
            this.view.SetInputFocus();
            
            
            SetHeaders();
            InitData();
            this.view.Show();
        }

        /// <summary>
        /// Rebuilds the list from scratch, so after OkClicked adds a service it shows every service
        /// now in session.ContainerServices.
        /// </summary>
        protected void InitData()
        {
            SetScanner(true);
            view.ClearContainers();

            foreach (IService service in session.ContainerServices.Services)
            {
                view.AddContainer(service);
            }
        }

        protected void SetHeaders()
        {
            view.SetListHeader(ContainerListColumnType.Barcode, manager.GetString("MATERIAL"));
            view.SetListHeader(ContainerListColumnType.MaterialDescr, manager.GetString("DESCRIPTION"));            
        }

        /// <summary>
        /// A scan is handled like typed input followed by OK, and SetScanner(true) is called again
        /// afterwards.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.Service = barcode;

            OkClicked();

            SetScanner(true);
        }

        protected void OkClicked()
        {
            AvailableExtraService availableExtraService = null;
            IService service = null;

            // Trimmed so padded input still matches; blank input only returns focus and adds
            // nothing.
            string materialNumber = view.Service.Trim();

            if (materialNumber.Equals(string.Empty))
            {
                view.SetInputFocus();
                return;
            }
            
            // Online extra services win: a number found here becomes an ExtraService and the
            // hardware lookup is skipped.
            if (session.OnlineExtraServices.TryGetValue(materialNumber, out availableExtraService))
            {
                service = new ExtraService(availableExtraService.Product);
            }

            if (service == null)
            {
                try
                {
                    service = session.GetHardware(materialNumber);
                }
                catch (WasConnectionErrorException ex)
                {
                    // A connection error clears the input and ends the method without adding
                    // anything.
                    view.SetInputFocus();
                    view.Service = string.Empty;
                    return;
                }
            }

            // If neither lookup produced a service, nothing is added and only the focus reset
            // below runs.
            if (service != null)
            {
                try
                {
                    ContainerServicesAddServiceOperation operation = new ContainerServicesAddServiceOperation();
                    ContainerServicesAddService command = new ContainerServicesAddService(operation, session.ContainerServices, service, true);

                    IWorkflowController wc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    wc.Process(false);

                    // Reached only when the workflow did not throw, so the list is refreshed after
                    // a successful add only.
                    InitData();
                }
                catch (Exception ex)
                {
                    BabelContext.Dialog.Show(ex.StackTrace);
                }
            }

            view.SetInputFocus();
            view.Service = string.Empty;
        }

        protected void ContinueClicked()
        {
            try
            {
                // Failures while navigating are logged and their stack trace is shown; the screen
                // stays.
                Navigate("containerServicesScanContainerView");
            }
            catch (Exception e)
            {
                log.Error("TestSelectServiceAction - ContinueClicked", e);
                BabelContext.Dialog.Show(e.StackTrace);
            }
        }

        protected void IndividualClicked()
        {
            Navigate("mdmScanContainerView");
        }
    }
}
