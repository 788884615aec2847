using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;

using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Utility;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Representstation Logik für die Containerservices erfassung, wenn jeder Container einzeln gescant wird
    /// </summary>
    public class ContainerServicesIndividualAction : AContainerAction
    {
        private IContainerServicesIndividualView view;

        #region implemeted abstract methods

        /// <summary>
        /// Will call the next view
        /// </summary>
        /// <param name="nextView">name of the next view</param>
        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Initializes the action and fills the view data 
        /// </summary>
        /// <param name="view">view to initialise</param>
        public override void Perform(IBabelView view)
        {
            // The view is shown last, after its labels, handlers and list data are set.
            BabelContext.Navigator.ActionText = manager.GetString("CONTAINER_SERVICES");

            this.view = view as IContainerServicesIndividualView;
            this.view.BarcodeText = manager.GetString("BARCODE");
            this.view.BarcodeValue = session.ScannedContainer.Barcode;
            this.view.DeleteButtonText = manager.GetString("DELETE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.ServiceLabelText = manager.GetString("SPECIALSERVICES_LABEL_SERVICES") + "/" + manager.GetString("MATERIAL");
            this.view.CompleteButtonText = manager.GetString("COMPLETE");
            this.view.CheckAllButtonText = manager.GetString("SELECT_ALL");
            this.view.Service = string.Empty;
            // Handlers and columns are attached only once for each view instance.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.DeleteButtonClicked += new ButtonClicked(DeleteClicked);
                this.view.CompleteButtonClicked += new ButtonClicked(CompleteClicked);
                this.view.CheckAllButtonClicked += CheckAllButtonClicked;

                List<ContainerListColumn> cols = new List<ContainerListColumn>();
                // The barcode column is 75 wide; the description column is given 0.
                cols.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 75));
                cols.Add(new ContainerListColumn(ContainerListColumnType.MaterialDescr, 0));
                this.view.InitContainerListColumns(cols, BabelContext.HardwareType.LargeScreen, true);

            }

            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            this.view.SetInputFocus();

            SetHeaders();
            this.InitData();
            this.view.Show();
        }

        protected void SetHeaders()
        {
            // The barcode column is given the material header, because the list holds both
            // services and hardware.
            view.SetListHeader(ContainerListColumnType.Barcode, manager.GetString("MATERIAL"));
            view.SetListHeader(ContainerListColumnType.MaterialDescr, manager.GetString("DESCRIPTION"));
        }

        #endregion implemeted abstract methods

        /// <summary>
        /// implementation of AbstractAction's method
        /// </summary>
        /// <param name="barcode"></param>
        protected override void BarcodeScanned(string barcode)
        {
            this.view.Service = barcode;
            // A scan is handled like typed input followed by OK.
            this.OkClicked();
            this.SetScanner(true);
        }

        private void InitData()
        {
            this.SetScanner(true);
            this.view.ClearContainers();
            foreach (IService o in session.ContainerServices.Services)
            {
                this.view.AddContainer(o);
            }
        }

        /// <summary>
        /// will add the container to the view, respectively to the containerServices list after OK Button has been pressed;
        /// therefore it will try to find all container by its Material Number or Barcode
        /// </summary>
        public void OkClicked()
        {
            AvailableExtraService extraService = null;
            IService service = null;
            // Blank or whitespace-only input is ignored without a message.
            string input = this.view.Service.Trim();
            if (input.Equals(String.Empty))
            {
                this.view.SetInputFocus();
                return;
            }

            //try to find the material number in our extra services list        
            if (this.session.OnlineExtraServices.TryGetValue(input, out extraService))
            {
                service = new ExtraService(extraService.Product);
            }


            //try to find the barcode in our temporary toll container list
            if (service == null)
            {
                try
                {
                    // Only when no service matched is the input looked up as a hardware barcode.
                    service = session.GetHardware(input);
                }
                catch (WasConnectionErrorException)
                {
                    // On a connection error the input is cleared and nothing is added.
                    this.view.SetInputFocus();
                    this.view.Service = string.Empty;
                    return;
                }
            }
            // When nothing is found, the input is only cleared, with no message.
            if (service != null)
            {
                try
                {
                    ContainerServicesAddServiceOperation operation = new ContainerServicesAddServiceOperation();
                    ContainerServicesAddService command = new ContainerServicesAddService(operation, session.ContainerServices, service, true);
                    IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    ctrl.Process(false);
                    // The list is rebuilt from ContainerServices after every change.
                    this.InitData();
                }
                catch (Exception e)
                {
                    // The user is shown the stack trace of the error.
                    BabelContext.Dialog.Show(e.StackTrace);
                }

            }
            this.view.SetInputFocus();
            this.view.Service = string.Empty;
        }

        /// <summary>
        /// deletes the selected rows from the viewlist
        /// 
        /// </summary>
        public void DeleteClicked()
        {
            List<IContainerItem> items = this.view.GetCheckedItems();
            foreach (IContainerItem item in items)
            {
                try
                {
                    ContainerServicesAddServiceOperation operation = new ContainerServicesAddServiceOperation();
                    // The same command is used with false, which removes the item; a failure for
                    // one item does not stop the rest.
                    ContainerServicesAddService command = new ContainerServicesAddService(operation, session.ContainerServices, item as IService, false);
                    IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    ctrl.Process(false);

                }
                catch (Exception e)
                {
                    BabelContext.Dialog.Show(e.StackTrace);
                }
            }
            this.InitData();
            this.view.SetInputFocus();
        }

        /// <summary>
        /// the containerServices will be completed by closing the input window and updating the navigator stack history
        /// </summary>
        public void CompleteClicked()
        {
            CompleteContainerServicesOperation operation = new CompleteContainerServicesOperation();
            // Completing passes true for updateEntries.
            CompleteContainerServices command = new CompleteContainerServices(operation, session.ContainerServices, true);
            IWorkflowController ctrl = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
            try
            {
                ctrl.Process(false);
                // The list and ContainerServices are reset only after a successful complete; on
                // failure the input stays.
                BeforeLeaveTransaction();
                BabelContext.Navigator.HistoryStepBack();
            }
            catch
            {
                this.view.SetInputFocus();
                SetScanner(true);
            }
        }

        /// <summary>
        /// marks all items on the current page as checked
        /// </summary>
        public void CheckAllButtonClicked()
        {
            view.CheckAllItems();
        }

        /// <summary>
        /// clears all listboxes in the gui for the next tranasction
        /// </summary>
        protected void BeforeLeaveTransaction()
        {
            view.ClearContainers();
            // Clears the collected services so the next transaction starts empty.
            session.ContainerServices.Reset();
        }
    }
}
